/*
 * Places the tutorial highlight and pointing finger at the position set in the Inspector for the
 * player's sect; a sect without a case leaves both at the origin.
 */
using DG.Tweening;
using UnityEngine;

public class TutorDiQu : MonoBehaviour
{
    public RectTransform front;
    public RectTransform finger;
    public Vector2 shaolin;
    public Vector2 wudang;
    public Vector2 gaibang;
    public Vector2 xiaoyao;
    public Vector2 gumu;
    public Vector2 riyue;
    public Vector2 wudu;

    /// <summary>
    /// Runs in Awake, so both are placed before the first frame shows them.
    /// </summary>
    private void Awake()
    {
        var zhuJue = M_ZhuJue.GetEntity(0);
        Vector2 max = Vector2.zero;
        switch(zhuJue.f_menpai)
        {
            case MenPai.少林寺:
                max = shaolin;
                break;
            case MenPai.武当派:
                max = wudang;
                break;
            case MenPai.丐帮:
                max = gaibang;
                break;
            case MenPai.逍遥派:
                max = xiaoyao;
                break;
            case MenPai.古墓派:
                max = gumu;
                break;
            case MenPai.日月神教:
                max = riyue;
                break;
            case MenPai.五毒教:
                max = wudu;
                 break;
        }
        front.localPosition = max;
        finger.localPosition = max;
    }
}
