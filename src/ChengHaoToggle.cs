/*
 * Fills a toggle button from an M_ChengHao entry: both labels show its name, the index is stored,
 * and the images pick sprites by the entry's rarity.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChengHaoToggle : ToggleButton
{

    public Image onImg;
    public Image offImg;
    public Sprite[] onSprites;
    public Sprite[] offSprites;

    public void init(M_ChengHao chengHao, int index)
    {
        labelOn.text = chengHao.f_name;
        labelOff.text = chengHao.f_name;
        _index = index;

        onImg.sprite = onSprites[(int)chengHao.f_rare];
        offImg.sprite = onSprites[(int)chengHao.f_rare];
    }
}
