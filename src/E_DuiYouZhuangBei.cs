/*
 * Runs a random event in which a teammate offers to trade the weapon they wear for an unequipped
 * item the player owns that is at least as good. GetPercent and Init apply the same candidate
 * filter. GetPercent turns the number of teammates with a candidate into a weight. Init picks one
 * teammate and one item at random, stores them in _ChangeInfo and opens the
 * "Event_DuiYouZhuangBei" conversation. ReceiveMsg then answers the dialogue's messages from that
 * stored pair, so it depends on Init having run first.
 */
using UnityEngine;
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System;

public class E_DuiYouZhuangBei : EventClass {

    /// <summary>
    /// Returns the event weight, which is 35 for each teammate with at least one upgrade candidate,
    /// capped at 120. Three such teammates give 105, four give 140, which is clipped to 120, and
    /// none gives 0.
    /// </summary>
    public static int GetPercent()
    {
        int value = 0;

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        List<M_Npc> list = M_Npc.FindEntities(e => e.f_isteammate);

        foreach(M_Npc duiyou in list)
        {
            // The teammate's worn item is the inventory row whose f_zhuangbeiid equals the
            // teammate's f_wuqingid. The f_juesename check below skips the teammate when that row
            // is missing or is listed under another owner.
            M_XingNang duiyouzhuangbei = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(duiyou.f_wuqingid));

            if(duiyouzhuangbei != null && duiyouzhuangbei.f_juesename.Equals(duiyou.f_name))
            {
                List<M_XingNang> xingnanglist = new List<M_XingNang>();

                // A candidate must be owned by "ZhuJue", not equipped, and of the item type from
                // the teammate's f_bingqitype. Its rarity must fall in a band set by the
                // teammate's f_dengji: only 一阶 for 江湖新秀, then two adjacent tiers per rank, up to
                // 四阶/五阶 for 绝世高人. Any other f_dengji leaves the list empty, so that teammate adds
                // nothing.
                switch (duiyou.f_dengji)
                {
                    case Dengji.江湖新秀:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && e.f_rare.Equals(ItemRare.一阶) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.江湖少侠:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.一阶) || e.f_rare.Equals(ItemRare.二阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.江湖大侠:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.二阶) || e.f_rare.Equals(ItemRare.三阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.一代宗师:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.三阶) || e.f_rare.Equals(ItemRare.四阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.绝世高人:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.四阶) || e.f_rare.Equals(ItemRare.五阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                }

                bool flag = false;
                foreach(M_XingNang item in xingnanglist)
                {
                    // A candidate must match or beat the worn item both on f_zhushuxing and on the
                    // stat sum from total. It must also have a different f_daojuname, so a copy of
                    // the same item never counts.
                    if(item.f_zhushuxing >= duiyouzhuangbei.f_zhushuxing && total(item) >= total(duiyouzhuangbei) && !item.f_daojuname.Equals(duiyouzhuangbei.f_daojuname))
                    {
                        flag = true;
                        break;
                    }
                }

                if(flag)
                {
                    value += 35;
                }
            }
        }

        if(value > 120)
        {
            value = 120;
        }

        return value;
    }

    /// <summary>
    /// Holds the teammate, their worn item and the player item chosen by Init. Every ReceiveMsg
    /// branch except "结束" reads it.
    /// </summary>
    private ChangeInfo _ChangeInfo;

    /// <summary>
    /// Repeats GetPercent's filter but keeps every qualifying item for each teammate instead of
    /// stopping at the first. The offered item is then drawn uniformly from all of them, since the
    /// int Random.Range excludes its upper bound.
    /// </summary>
    public override void Init()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        List<M_Npc> list = M_Npc.FindEntities(e => e.f_isteammate);
        List<ChangeInfo> changelist = new List<ChangeInfo>();

        foreach (M_Npc duiyou in list)
        {
            M_XingNang duiyouzhuangbei = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(duiyou.f_wuqingid));

            if (duiyouzhuangbei != null && duiyouzhuangbei.f_juesename.Equals(duiyou.f_name))
            {
                List<M_XingNang> xingnanglist = new List<M_XingNang>();

                switch (duiyou.f_dengji)
                {
                    case Dengji.江湖新秀:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && e.f_rare.Equals(ItemRare.一阶) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.江湖少侠:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.一阶) || e.f_rare.Equals(ItemRare.二阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.江湖大侠:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.二阶) || e.f_rare.Equals(ItemRare.三阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.一代宗师:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.三阶) || e.f_rare.Equals(ItemRare.四阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                    case Dengji.绝世高人:
                        xingnanglist = M_XingNang.FindEntities(e => e.f_type.Equals(duiyou.f_bingqitype.GetItemType()) && (e.f_rare.Equals(ItemRare.四阶) || e.f_rare.Equals(ItemRare.五阶)) && e.f_juesename.Equals("ZhuJue") && !e.f_iseuipped);
                        break;
                }

                List<M_XingNang> list2 = new List<M_XingNang>();
                foreach (M_XingNang item in xingnanglist)
                {
                    if (item.f_zhushuxing >= duiyouzhuangbei.f_zhushuxing && total(item) >= total(duiyouzhuangbei) && !item.f_daojuname.Equals(duiyouzhuangbei.f_daojuname))
                    {
                        list2.Add(item);
                    }
                }

                if (list2.Count > 0)
                {
                    M_XingNang zhujueitem = list2[UnityEngine.Random.Range(0, list2.Count)];

                    changelist.Add(new ChangeInfo(duiyou, duiyouzhuangbei, zhujueitem));
                }
            }
        }

        // One offer is drawn uniformly from the teammates that had a candidate. changelist must be
        // non-empty here, which holds when GetPercent returned above zero for the same data.
        _ChangeInfo = changelist[UnityEngine.Random.Range(0, changelist.Count)];

        // M_GItem rows are looked up by f_daojuname to get their f_chnname display names. These
        // fill the dialogue variables "itemname" (the player's item) and "jiaohuanitem" (the
        // teammate's item).
        M_GItem duiyouitem = M_GItem.FindEntity(entity => entity.f_name.Equals(_ChangeInfo.DuiYouItem.f_daojuname));
        M_GItem zhujueitem2 = M_GItem.FindEntity(entity => entity.f_name.Equals(_ChangeInfo.ZhuJueItem.f_daojuname));

        QuestDialogueInfo duihua = new QuestDialogueInfo();
        duihua.conversation = "Event_DuiYouZhuangBei";
        duihua.variables["step"] = 0;
        duihua.variables["itemname"] = zhujueitem2.f_chnname;
        duihua.variables["jiaohuanitem"] = duiyouitem.f_chnname;

        GameDialogue.StartConversation(_ChangeInfo.DuiYou, duihua);
    }

    /// <summary>
    /// Holds one proposed trade. Its fields are set once in the constructor and then only read.
    /// </summary>
    private class ChangeInfo
    {
        public M_XingNang DuiYouItem;
        public M_XingNang ZhuJueItem;
        public M_Npc DuiYou;

        public ChangeInfo(M_Npc duiyou, M_XingNang duiyouzhuangbei, M_XingNang zhujuezhuangbei)
        {
            DuiYou = duiyou;
            DuiYouItem = duiyouzhuangbei;
            ZhuJueItem = zhujuezhuangbei;
        }
    }

    /// <summary>
    /// Each call returns a fresh QuestDialogueInfo. Only "结束" sets isFinish, so the dialogue
    /// decides when the event ends.
    /// </summary>
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo duihua = new QuestDialogueInfo();

        if (msg.message.Equals("交换"))
        {
            M_GItem duiyouitem = M_GItem.FindEntity(entity => entity.f_name.Equals(_ChangeInfo.DuiYouItem.f_daojuname));
            M_GItem zhujueitem = M_GItem.FindEntity(entity => entity.f_name.Equals(_ChangeInfo.ZhuJueItem.f_daojuname));

            GameResult.Begin();

            // f_qinmidu rises by up to 25 but never above 300. At 290 it gains 10, and at 300 it
            // gains 0.
            int value = Mathf.Min(25, 300 - _ChangeInfo.DuiYou.f_qinmidu);
            _ChangeInfo.DuiYou.f_qinmidu += value;

            GameResult.Append("你与" + _ChangeInfo.DuiYou.f_xing + _ChangeInfo.DuiYou.f_ming + "的关系变得更为亲密了", ResultType.GOOD);

            // The swap works by reassigning ownership fields. The player's item takes the
            // teammate's name and becomes the teammate's f_wuqingid. The teammate's old item is
            // given to "ZhuJue" and flagged f_isnew. ChangeZhuangBei is then passed the old item
            // and the new item, in that order.
            _ChangeInfo.ZhuJueItem.f_juesename = _ChangeInfo.DuiYou.f_name;
            _ChangeInfo.DuiYou.f_wuqingid = _ChangeInfo.ZhuJueItem.f_zhuangbeiid;

            GameResult.Append("失去了「" + zhujueitem.f_chnname + "」", ResultType.BAD);

            _ChangeInfo.DuiYouItem.f_juesename = "ZhuJue";
            _ChangeInfo.DuiYouItem.f_isnew = true;

            GameResult.Append("得到了「" + duiyouitem.f_chnname + "」", ResultType.GOOD);

            _ChangeInfo.DuiYou.ChangeZhuangBei(_ChangeInfo.DuiYouItem, _ChangeInfo.ZhuJueItem);

            MuBiaoPage.GetItem(_ChangeInfo.DuiYouItem);
        }
        else if (msg.message.Equals("不换"))
        {
            // Declining saves a backup, sets the "showads" dialogue variable and lowers f_qinmidu
            // by up to 25 without going below zero. At 10 it loses 10.
            DB.BackUp();
            duihua.variables["showads"] = Ads.OK;
            EventResult.Begin();

            int value = Mathf.Min(25, _ChangeInfo.DuiYou.f_qinmidu);
            _ChangeInfo.DuiYou.f_qinmidu -= value;
            EventResult.Append("你与" + _ChangeInfo.DuiYou.f_xing + _ChangeInfo.DuiYou.f_ming + "的关系变得疏远了", ResultType.BAD);
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return duihua;
    }

    /// <summary>
    /// Sum of the four stat fields, used as the second test in the candidate comparison.
    /// </summary>
    private static int total(M_XingNang item)
    {
        return item.f_lvli + item.f_gengu + item.f_tipo + item.f_shenfa;
    }
}
