/*
 * Runs an event in which an existing NPC with low f_xiayi confronts the player, who can fight a
 * 3v3 battle or pay _xiaohao to back down. GetPercent weights the event by the player's
 * f_mingsheng when at least three such NPCs exist. Init picks one of them and sets the price, and
 * ReceiveMsg settles the battle or the payment. The NPC is used directly rather than duplicated,
 * so "结束" has nothing to delete.
 */
using UnityEngine;
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// 事件 - 教训
/// </summary>
public class E_JiaoXun : EventClass {

    /// <summary>
    /// Requires at least three non-teammate 普通 NPCs that have an f_area, a different f_menpai,
    /// f_xiayi below -30 and f_qinmidu at most 0. Their f_gongli must lie strictly between floored
    /// 70% and 150% of the player's. The weight is then 20 plus 40% of f_mingsheng, floored, so 50
    /// gives 40.
    /// </summary>
    public static int GetPercent()
    {
        int value = 0;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> list = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && !entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.7f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.5f) && entity.f_xiayi < -30 && entity.f_qinmidu <= 0);
        

        if (list.Count >= 3)
        {
            value = 20 + Mathf.FloorToInt(zhuJue.f_mingsheng * 0.4f);
        }

        return value;
    }

    private M_Npc _npc;
    private int _xiaohao;

    public override void Init()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npclist = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && !entity.f_menpai.Equals(zhujue.f_menpai) && entity.f_gongli > Mathf.FloorToInt(zhujue.f_gongli * 0.7f) && entity.f_gongli < Mathf.FloorToInt(zhujue.f_gongli * 1.5f) && entity.f_xiayi < -30 && entity.f_qinmidu <= 0);

        _npc = npclist[UnityEngine.Random.Range(0, npclist.Count)];

        // The price is 20% to 40% of current gold, floored. With 1000 gold and a factor of 0.3, it
        // is 300.
        _xiaohao = Mathf.FloorToInt(zhujue.f_gold * UnityEngine.Random.Range(0.2f,0.4f));

        QuestDialogueInfo duihua = new QuestDialogueInfo();
        duihua.conversation = "Event_JiaoXun";
        duihua.variables["xiaohao"] = _xiaohao.ToGoldString().NoSpace();
        duihua.variables["step"] = 0;

        GameDialogue.StartConversation(_npc, duihua);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo duihua = new QuestDialogueInfo();

        if (msg.message.Equals("出手战斗"))
        {
            // The battle reports back with the message "事件教训", whose boolParam is the win flag.
            GameBattle.Event_3v3(_npc, "事件教训");
        }
        else if (msg.message.Equals("事件教训"))
        {
            M_ZhuJue zhuJue3 = M_ZhuJue.GetEntity(0);

            EventResult.Begin();

            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _npc.f_xing + _npc.f_ming, ResultType.GOOD);

                duihua.variables["step"] = 1;
            }
            else
            {
                DB.BackUp();
                duihua.variables["showads"] = Ads.OK;
                GameResult.Append("败给了" + _npc.f_xing + _npc.f_ming, ResultType.BAD);

                // Only unequipped items owned by "ZhuJue" whose f_type is one of the listed
                // ItemType values can be lost.
                List<M_XingNang> caozuo = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && !entity.f_iseuipped && (entity.f_type.Equals(ItemType.防具) || entity.f_type.Equals(ItemType.拳套) || entity.f_type.Equals(ItemType.刀) || entity.f_type.Equals(ItemType.剑) || entity.f_type.Equals(ItemType.枪) || entity.f_type.Equals(ItemType.棍) || entity.f_type.Equals(ItemType.暗器) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类)));

                if(caozuo.Count > 0)
                {
                    // One random index is always hit. Every other item is hit with a 10% chance,
                    // since Random.Range(0, 100) yields 0 to 99.
                    int index = UnityEngine.Random.Range(0, caozuo.Count);

                    for(int i=0;i<caozuo.Count;i++)
                    {
                        bool flag = false;

                        if (i == index)
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = UnityEngine.Random.Range(0, 100) < 10;
                        }

                        if(flag)
                        {
                            M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(caozuo[i].f_daojuname));

                            if(caozuo[i].f_qty > 0)
                            {
                                // A stack loses 1 to f_qty units, and losing all of them deletes
                                // the row. With f_qty 3, a loseqty of 3 deletes the row and a
                                // loseqty of 2 leaves 1. Rows with f_qty of zero or less are
                                // deleted outright.
                                int loseqty = UnityEngine.Random.Range(1, caozuo[i].f_qty + 1);

                                if(loseqty.Equals(caozuo[i].f_qty))
                                {
                                    caozuo[i].Delete();
                                }
                                else
                                {
                                    caozuo[i].f_qty -= loseqty;
                                }

                                EventResult.Append("失去了「" + item.f_chnname + "」" + (loseqty > 1 ? "×" + loseqty : ""), ResultType.BAD);
                            }
                            else
                            {
                                caozuo[i].Delete();

                                EventResult.Append("失去了「" + item.f_chnname + "」", ResultType.BAD);
                            }
                        }
                    }
                }           

                duihua.variables["step"] = 2;

                ShangBing.GetShangBing(false);
                ZhuJue.UpdateInfo();
            }

            duihua.conversation = "Event_JiaoXun";

            GameDialogue.StartConversation(_npc, duihua);
        }
        else if(msg.message.Equals("求饶"))
        {
            // Backing down takes the _xiaohao fixed in Init, even if gold has changed since, and
            // records it with DS.setCost.
            DB.BackUp();
            duihua.variables["showads"] = Ads.OK;
            M_ZhuJue zhuJue4 = M_ZhuJue.GetEntity(0);
            zhuJue4.f_gold -= _xiaohao;

            EventResult.Begin();
            EventResult.Append("失去了 " + _xiaohao.ToGoldString().NoSpace(), ResultType.BAD);

            Top.UpdateTop();
            DS.setCost(DS_Cost.随机事件, _xiaohao);
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return duihua;
    }
}
