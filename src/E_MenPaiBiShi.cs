/*
 * Runs a sparring event against a same-f_menpai 普通 NPC of the main character's f_diwei. GetPercent
 * allows it only below 护法, and only when such an NPC with a non-empty f_area exists. Init picks
 * the opponent and opens Event_MenPaiBiShi with the f_menpai's f_isguanshiren NPC. 门派比试开始 starts
 * the battle. Its 门派比试 reply adds or removes f_gongxian by rank and reopens the dialogue, and 结束
 * finishes.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 门派比试
/// </summary>
public class E_MenPaiBiShi : EventClass
{
    /// <summary>
    /// 事件概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int p = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // CompareTo on the enum compares declaration order, so only ranks declared before 护法
        // qualify.
        if (zhuJue.f_diwei.CompareTo(DiWei.护法) < 0)
        {
            List<M_Npc> npcs = M_Npc.FindEntities(entity =>
            {
                if (entity.f_menpai.Equals(zhuJue.f_menpai))
                {
                    if (entity.f_type.Equals(JueSeType.普通))
                    {
                        if (entity.f_diwei.Equals(zhuJue.f_diwei))
                        {
                            return !string.IsNullOrEmpty(entity.f_area);
                        }
                    }
                }
                return false;
            });
            if (npcs.Count > 0)
            {
                // The rank's integer value sets the chance. For example, value 0 gives 60 and
                // value 2 gives 40.
                p = 60 - ((int)zhuJue.f_diwei * 10);
            }
        }
        return p;
    }
    private M_Npc _duishou;
    public override void Init()
    {
        //选择对手
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // The first same-f_menpai NPC with f_isguanshiren hosts the dialogue, and it is looked up
        // again after the battle.
        M_Npc guanshiren = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);
        // Same filter as GetPercent, so the random pick below draws from the opponents that made
        // the event possible.
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
        {
            if (entity.f_menpai.Equals(zhuJue.f_menpai))
            {
                if (entity.f_type.Equals(JueSeType.普通))
                {
                    if (entity.f_diwei.Equals(zhuJue.f_diwei))
                    {
                        return !string.IsNullOrEmpty(entity.f_area);
                    }
                }
            }
            return false;
        });

        _duishou = npcs[Random.Range(0, npcs.Count)];

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_MenPaiBiShi";
        info.variables["duishou"] = _duishou.f_xing + _duishou.f_ming;
        info.variables["step"] = 0;

        GameDialogue.StartConversation(guanshiren, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("门派比试开始"))
        {
            GameBattle.Event_1v1(_duishou, "门派比试");
        }
        else if (msg.message.Equals("门派比试"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            M_Npc guanshiren = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);

            EventResult.Begin();
            int gx = 0;
            // The f_gongxian at stake grows with rank. A rank not listed leaves gx at 0, so
            // neither outcome changes f_gongxian.
            switch (zhuJue.f_diwei)
            {
                case DiWei.记名弟子:
                    gx = 10;
                    break;
                case DiWei.入门弟子:
                    gx = 24;
                    break;
                case DiWei.入室弟子:
                    gx = 40;
                    break;
                case DiWei.嫡传弟子:
                    gx = 60;
                    break;
                case DiWei.长老:
                    gx = 90;
                    break;
            }

            // A win adds gx. A loss removes gx / 2 by integer division, so 入门弟子 loses 12 and 记名弟子
            // loses 5.
            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _duishou.f_xing + _duishou.f_ming, ResultType.GOOD);
                GameResult.Append("门派贡献 +" + gx, ResultType.GOOD);
                zhuJue.f_gongxian += gx;
                info.variables["step"] = 1;
            }
            else
            {
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
                GameResult.Append("败给了" + _duishou.f_xing + _duishou.f_ming, ResultType.BAD);
                EventResult.Append("门派贡献 -" + (gx / 2), ResultType.BAD);
                zhuJue.f_gongxian -= gx / 2;
                info.variables["step"] = 2;
            }

            // Both outcomes reopen Event_MenPaiBiShi with step 1 or step 2.
            info.conversation = "Event_MenPaiBiShi";
            GameDialogue.StartConversation(guanshiren, info);
        }
        else if (msg.message.Equals("结束"))
        {
            this.isFinish = true;
        }

        return info;
    }


}
