/*
 * Picks an item from the ZhuJue bag in one of two modes. In gift mode, init(M_Npc) builds one tab
 * per item type the NPC likes plus a catch-all tab, and onToggle lists qualifying items, which
 * zengsong hands to the dialogue. In recipe mode, init(M_PeiFang) clears isSongLi and lists stacks
 * large enough to hand in, and confirmItemTiJiao deducts them after confirmation. isSongLi decides
 * whether onToggle does anything and whether close returns to the dialogue.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SongLiWindow : MonoBehaviour
{
	public Transform itemnode;
	public Item itemPrefabs;
    public ToggleButton toggleButton;
    public Text titlelabel;
    public GameObject hint;
    public ScrollRect scroll;
    /// <summary>
    /// True for gifting; cleared only by the recipe overload of init.
    /// </summary>
    bool isSongLi=true;
    //送礼
    M_Npc _npc;
    /// <summary>
    /// Tab index to item type; the last entry is always 钥匙, which stands for the catch-all tab.
    /// </summary>
    List<ItemType> _typeList;
    //提交
    M_PeiFang _PeiFang;
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Builds the gift tabs from the NPC's preference flags and selects the first tab that has any
    /// items, or tab 0 if none do.
    /// </summary>
    public void init(M_Npc npc)
    {
        _typeList = new List<ItemType>();
        _npc = npc;
        if (npc.f_l_qin)
            _typeList.Add(ItemType.琴谱);
        if (npc.f_l_qi)
            _typeList.Add(ItemType.棋谱);
        if (npc.f_l_shu)
            _typeList.Add(ItemType.书法);
        if (npc.f_l_hua)
            _typeList.Add(ItemType.绘画);
        if (npc.f_l_cha)
            _typeList.Add(ItemType.茶类);
        if (npc.f_l_jiu)
            _typeList.Add(ItemType.酒类);

        // The 钥匙 tab, labelled 其他, collects gift-type items the NPC dislikes or that are below its
        // liked rarity, so every gift item shows under some tab.
        _typeList.Add(ItemType.钥匙);

        int hasItemIndex = -1;
        List<Toggle> toggleList = new List<Toggle>();
        for (int i = 0; i < _typeList.Count; i++)
        {
            string typeName = _typeList[i].ToString();
            List<M_XingNang> xingnangEntities;
            if (_typeList[i].Equals(ItemType.钥匙))
            {
                typeName = "其他";
                // FindEntities returns a list at once, so the filter sees the current i.
                xingnangEntities = M_XingNang.FindEntities(entity =>
                {
                    return entity.f_juesename.Equals("ZhuJue") && (entity.f_rare.CompareTo(_npc.f_likerare) < 0 || !_typeList.Contains(entity.f_type)) &&
                (entity.f_type.Equals(ItemType.琴谱) ||
                entity.f_type.Equals(ItemType.棋谱) ||
                entity.f_type.Equals(ItemType.书法) ||
                entity.f_type.Equals(ItemType.绘画) ||
                entity.f_type.Equals(ItemType.茶类) ||
                entity.f_type.Equals(ItemType.酒类));
                });
            }
            else
            {
                xingnangEntities = M_XingNang.FindEntities(entity =>
                {
                    return entity.f_juesename.Equals("ZhuJue") && entity.f_rare.CompareTo(_npc.f_likerare) >= 0 &&
                entity.f_type.Equals(_typeList[i]);
                });
            }
            if (xingnangEntities.Count > 0 && hasItemIndex == -1)
            {
                hasItemIndex = i;
            }

            if (i == 0)
            {
                toggleButton.init(i, typeName);
                // The first tab is filled directly. Later tabs are clones of it.
                onToggle(0);
                toggleList.Add(toggleButton.GetComponent<Toggle>());
            }
            else
            {
                var toggleButtonNew = Instantiate(toggleButton, toggleButton.transform.parent);
                toggleButtonNew.init(i, typeName);
                toggleList.Add(toggleButtonNew.GetComponent<Toggle>());
            }
        }
        // toggleList always has at least the 钥匙 tab, so index 0 exists. Disabling switch-off keeps
        // one tab selected.
        if(hasItemIndex==-1)hasItemIndex=0;
        toggleList[hasItemIndex].isOn = true;
        toggleList[hasItemIndex].group.allowSwitchOff=false;
    }
    //配方确认界面
    public void init(M_PeiFang peiFang)
    {
        this._PeiFang = peiFang;
        var gItem = M_GItem.FindEntity(entity => entity.f_name.Equals(peiFang.f_chanwuname));
        isSongLi = false;
        hint.SetActive(false);
        titlelabel.text = "选择";
        toggleButton.init(0, gItem.f_chnname);
        toggleButton.GetComponent<Toggle>().isOn = true;
        itemnode.removeAllChildren();
        var xingnangEntities = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && !entity.f_iseuipped && entity.f_daojuname.Equals(gItem.f_name) && entity.f_qty >= peiFang.f_chanwuqty);
        for (int j = 0; j < xingnangEntities.Count; j++)
        {
            var item = Instantiate(itemPrefabs, itemnode);
            item.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            item.init(xingnangEntities[j]);
            item.setClickFuntion("confirmItemTiJiao", xingnangEntities[j]);
            item.GetComponent<ScrollItem>().scroll = scroll;
        }
    }

    /// <summary>
    /// Does nothing in recipe mode or before the gift init has built _typeList.
    /// </summary>
    public void onToggle(int index)
    {
        if (isSongLi && _typeList != null)
        {
            itemnode.removeAllChildren();
            List<M_XingNang> xingnangEntities;
            if (_typeList[index].Equals(ItemType.钥匙))
            {
                xingnangEntities = M_XingNang.FindEntities(entity =>
                {
                    return entity.f_juesename.Equals("ZhuJue") && (entity.f_rare.CompareTo(_npc.f_likerare) < 0 || !_typeList.Contains(entity.f_type)) &&
                    (entity.f_type.Equals(ItemType.琴谱) ||
                    entity.f_type.Equals(ItemType.棋谱) ||
                    entity.f_type.Equals(ItemType.书法) ||
                    entity.f_type.Equals(ItemType.绘画) ||
                    entity.f_type.Equals(ItemType.茶类) ||
                    entity.f_type.Equals(ItemType.酒类));
                });
            }
            else
            {
                xingnangEntities = M_XingNang.FindEntities(entity =>
                {
                    return entity.f_juesename.Equals("ZhuJue") && entity.f_rare.CompareTo(_npc.f_likerare) >= 0 &&
                    entity.f_type.Equals(_typeList[index]);
                });
            }
            for (int i = 0; i < xingnangEntities.Count; i++)
            {
                var item = Instantiate(itemPrefabs, itemnode);
                item.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                item.init(xingnangEntities[i]);
                item.setClickFuntion("zengsong", xingnangEntities[i]);
                item.GetComponent<ScrollItem>().scroll = scroll;
            }
        }
    }

    /// <summary>
    /// Only gift mode returns the dialogue to its start.
    /// </summary>
    public void close()
    {
        this.gameObject.SetActive(false);
        DestroyImmediate(this.gameObject);
        if (isSongLi)
            GameDialogue.BackToStart();
    }

    /// <summary>
    /// Passes the chosen gift to the dialogue and closes without returning it to the start.
    /// </summary>
    public void zengsong(M_XingNang liwu)
    {
        GameDialogue.SongLi(liwu);
        this.gameObject.SetActive(false);
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// The deduction happens only when the detail window's button is pressed. A stack that reaches
    /// exactly zero is deleted; the list guarantees the stack held at least f_chanwuqty.
    /// </summary>
    public void confirmItemTiJiao(M_XingNang item)
    {
        var itemDetailWindow = GameWindow.ShowItemDetailWindow();
        itemDetailWindow.init(item);
        itemDetailWindow.showUseButton("确定", () =>
       {
           item.f_qty = item.f_qty - _PeiFang.f_chanwuqty;
           if (item.f_qty == 0)
           {
               item.Delete();
           }
           GameQuest.ReceiveMsg(new QuestMsg("门派生产选择确认"));
           this.gameObject.SetActive(false);
           GameObject.DestroyImmediate(this.gameObject);
       });
    }
}
