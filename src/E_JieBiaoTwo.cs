/*
 * Runs an escort-robbery encounter against one NPC of another sect who is roughly as strong as the
 * player. Init picks that NPC and opens the "Event_JieBiaoTwo" conversation. The "劫镖" choice
 * starts a 3v3 battle whose result comes back as "劫镖战斗". Xiayi always drops, and the NPC's qinmidu
 * is pushed to at most -100 whatever the outcome; only a win grants two art items.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_JieBiaoTwo : EventClass
{
    M_Npc _Npc;

    public static int GetPercent()
    {
        int percent = 0;
        M_ZhuJue juese = M_ZhuJue.GetEntity(0);
        // This filter is narrower than in the two-sided event: gongli must lie strictly between
        // floor(0.9×) and floor(1.5×) the player's, and the NPC must already have qinmidu of 0 or
        // less.
        List<M_Npc> list = M_Npc.FindEntities(entity =>
        {
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area))
            {
                if (!entity.f_menpai.Equals(juese.f_menpai) && entity.f_gongli > Mathf.FloorToInt(juese.f_gongli * 0.9f) && entity.f_gongli < Mathf.FloorToInt(juese.f_gongli * 1.5f))
                {
                    if (entity.f_qinmidu <= 0)
                        return true;
                }
            }
            return false;
        });
        // The event is possible only for a player with xiayi of 0 or less. The chance grows as
        // xiayi falls: xiayi -30 gives 20 + 15 = 35, and xiayi 0 gives 20.
        if (list.Count > 0 && juese.f_xiayi <= 0)
        {
            percent = 20 + Mathf.FloorToInt(-juese.f_xiayi * 0.5f);
        }

        return percent;
    }

    public override void Init()
    {
        M_ZhuJue juese = M_ZhuJue.GetEntity(0);
        List<M_Npc> list = M_Npc.FindEntities(entity =>
        {
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area))
            {
                if (!entity.f_menpai.Equals(juese.f_menpai) && entity.f_gongli > Mathf.FloorToInt(juese.f_gongli * 0.9f) && entity.f_gongli < Mathf.FloorToInt(juese.f_gongli * 1.5f))
                {
                    if (entity.f_qinmidu <= 0)
                        return true;
                }
            }
            return false;
        });

        // The list is non-empty whenever GetPercent returned a nonzero value, because both use the
        // same filter.
        _Npc = list[Random.Range(0, list.Count)];
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_JieBiaoTwo";
        info.variables["step"] = 0;
        info.variables["duishouname"] = _Npc.f_xing + _Npc.f_ming;
        GameDialogue.StartConversation(_Npc, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("劫镖"))
        {
            GameBattle.Event_3v3(_Npc, "劫镖战斗");
        }
        else if (msg.message.Equals("劫镖战斗"))
        {
            M_ZhuJue juese = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            info.conversation = "Event_JieBiaoTwo";

            // The xiayi penalty comes before the win check, so it applies to both outcomes.
            int value2 = juese.XiaYi(false, 12, 0.3f);
            juese.f_xiayi -= value2;
            if (value2 > 0)
            {
                GameResult.Append("侠义值 -" + value2, ResultType.BAD);
            }

            if (msg.boolParam)
            {
                //胜利
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);
                info.variables["step"] = 1;

                List<M_GItem> GItems = M_GItem.FindEntities(entity =>
                {
                    // Rarity must fall between 三阶 and 四阶 inclusive, and the type must be one of
                    // the four art kinds.
                    if (entity.f_rare.CompareTo(ItemRare.三阶) >= 0 && entity.f_rare.CompareTo(ItemRare.四阶) <= 0 && (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画)))
                        return true;
                    return false;
                });
                // Each drawn item is removed from the list, so the two rewards are always
                // different items.
                for (int i = 0; i < 2; i++)
                {
                    int index = Random.Range(0, GItems.Count);
                    M_GItem GItem = GItems[index];
                    GItems.RemoveAt(index);
                    GItem.AddToXingNang("ZhuJue", 1);
                    GameResult.Append("得到了" + GItem.f_chnname, ResultType.GOOD);
                }

                GameDialogue.StartConversation(_Npc, info);
            }

            // The backup and ad flag run after the win block, so they cover both outcomes.
            DB.BackUp();
            info.variables["showads"] = Ads.OK;
            if (!msg.boolParam)
            {
                //失败
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                info.variables["step"] = 2;
                ShangBing.GetShangBing(false);
                GameDialogue.StartConversation(_Npc, info);
            }
            EventResult.Append("你与" + _Npc.f_xing + _Npc.f_ming + "的关系变为敌视了", ResultType.BAD);
            // Subtracting 100 and then clamping leaves qinmidu at -100 or lower. For example, 50
            // becomes -50 and is clamped to -100, while -20 becomes -120 and stays there.
            _Npc.f_qinmidu -= 100;
            if (_Npc.f_qinmidu > -100) _Npc.f_qinmidu = -100;

            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return info;
    }
}
