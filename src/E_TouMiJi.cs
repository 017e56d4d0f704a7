/*
 * Runs an event around a 秘笈 item tied to an M_JiaoXue entry that is not yet learned. _Npc1, from
 * another sect, opens the dialogue, which names _Npc2, a member of the entry holder's sect.
 * GetPercent counts qualifying entries and weighs them against negative 侠义. Init repeats the same
 * search, picks one entry and the two NPCs, and opens the dialogue. ReceiveMsg resolves either a
 * direct attempt decided by chance or a 2v1 battle against both NPCs; either way the player can
 * receive the 秘笈 and lose 侠义, and every later message relies on the fields Init set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class E_TouMiJi : EventClass
{
    private M_Npc _Npc1;
    private M_Npc _Npc2;
    private M_JiaoXue _JiaoXue;

    /**
        判断江湖是否有合适的人物材料,并给予影响
       **/
    public static int GetPercent()
    {
        int percent = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        //很多NPC没有习得绝学 且该绝学不属于该NPC门派 且有两类NPC存在足够江湖NPC
        List<M_JiaoXue> jiaoxuelist = M_JiaoXue.FindEntities(delegate (M_JiaoXue entity)
        {
            // Only entries not yet learned count; setting f_islearn later removes an entry from
            // this pool.
            if (!entity.f_islearn)
            {
                return true;
            }
            return false;
        });
        int count = 0;
        foreach (M_JiaoXue jiaoxue in jiaoxuelist)
        {
            // The entry's f_juesename names the holder NPC whose sect drives the tests below.
            M_Npc npc = M_Npc.FindEntity(delegate (M_Npc entity)
            {
                return entity.f_name.Equals(jiaoxue.f_juesename);
            });
            // Entries whose holder belongs to 江湖, 追魂阁, 长风镖局, 六扇门 or the player's own sect are
            // skipped.
            if (!npc.f_menpai.Equals(MenPai.江湖) && !npc.f_menpai.Equals(MenPai.追魂阁) && !npc.f_menpai.Equals(MenPai.长风镖局) && !npc.f_menpai.Equals(MenPai.六扇门)
                && !npc.f_menpai.Equals(zhuJue.f_menpai))
            {
                List<M_Npc> npcDate1 = M_Npc.FindEntities(delegate (M_Npc entity)
                {
                    // First group: ordinary non-teammate NPCs with an area, power strictly between
                    // the floors of 80% and 110% of the player's, 侠义 below 20, intimacy not
                    // negative, and a sect other than the holder's.
                    if (!entity.f_isteammate && !string.IsNullOrEmpty(entity.f_area) && entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.8f)
                    && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.1f) && entity.f_xiayi < 20 && entity.f_qinmidu >= 0 && !entity.f_menpai.Equals(npc.f_menpai))
                    {
                        return true;
                    }
                    return false;
                });
                List<M_Npc> npcDate2 = M_Npc.FindEntities(delegate (M_Npc entity)
                {
                    // Second group: the same basic filter with power between the floors of 90% and
                    // 150%, restricted to the holder's own sect, with no 侠义 or intimacy test.
                    if (!entity.f_isteammate && !string.IsNullOrEmpty(entity.f_area) && entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.9f)
                    && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.5f) && entity.f_menpai.Equals(npc.f_menpai))
                    {
                        return true;
                    }
                    return false;
                });
                // An entry counts when the first group has at least four NPCs and the second at
                // least one.
                if (npcDate1.Count > 3 && npcDate2.Count > 0)
                {
                    count++;
                }
            }
        }
        // Only players with negative 侠义 can get this event.
        if (count > 0 && zhuJue.f_xiayi < 0)
        {
            // The chance is count × 0.5 plus -侠义 × 0.31, each rounded by Mathf.RoundToInt, which
            // rounds halves to even; count 4 with 侠义 -100 gives 2 + 31 = 33, and count 1 adds 0.
            percent = Mathf.RoundToInt(count * 0.5f) + Mathf.RoundToInt(-zhuJue.f_xiayi * 0.31f);
        }
        return percent;
    }

    /**
        事件开始前,做判断
       **/
    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_JiaoXue> jiaoxuelist = M_JiaoXue.FindEntities(delegate (M_JiaoXue entity)
        {
            if (!entity.f_islearn)
            {
                return true;
            }
            return false;
        });
        // Collects exactly the entries that GetPercent counts under the same data.
        List<M_JiaoXue> realjiaoxuelist = new List<M_JiaoXue>();
        foreach (M_JiaoXue jiaoxue in jiaoxuelist)
        {
            M_Npc npc = M_Npc.FindEntity(delegate (M_Npc entity)
            {
                return entity.f_name.Equals(jiaoxue.f_juesename);
            });
            if (!npc.f_menpai.Equals(MenPai.江湖) && !npc.f_menpai.Equals(MenPai.追魂阁) && !npc.f_menpai.Equals(MenPai.长风镖局) && !npc.f_menpai.Equals(MenPai.六扇门)
                && !npc.f_menpai.Equals(zhuJue.f_menpai))
            {
                List<M_Npc> npcDate1 = M_Npc.FindEntities(delegate (M_Npc entity)
                {
                    if (!entity.f_isteammate && !string.IsNullOrEmpty(entity.f_area) && entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.8f)
                    && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.1f) && entity.f_xiayi < 20 && entity.f_qinmidu >= 0 && !entity.f_menpai.Equals(npc.f_menpai))
                    {
                        return true;
                    }
                    return false;
                });
                List<M_Npc> npcDate2 = M_Npc.FindEntities(delegate (M_Npc entity)
                {
                    if (!entity.f_isteammate && !string.IsNullOrEmpty(entity.f_area) && entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.9f)
                    && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.5f) && entity.f_menpai.Equals(npc.f_menpai))
                    {
                        return true;
                    }
                    return false;
                });
                if (npcDate1.Count > 3 && npcDate2.Count > 0)
                {
                    realjiaoxuelist.Add(jiaoxue);
                }
            }
        }
        // Picking needs at least one entry, which is the condition for GetPercent's count to be
        // positive.
        _JiaoXue = realjiaoxuelist[UnityEngine.Random.Range(0, realjiaoxuelist.Count)];
        M_Npc npc1 = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals(_JiaoXue.f_juesename);
        });
        // Both groups are rebuilt for the chosen holder and are non-empty, because this entry
        // already passed with more than three and at least one members; the first supplies the
        // speaker and the second the named NPC.
        List<M_Npc> npcDate1_1 = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (!entity.f_isteammate && !string.IsNullOrEmpty(entity.f_area) && entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.8f)
            && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.1f) && entity.f_xiayi < 20 && entity.f_qinmidu >= 0 && !entity.f_menpai.Equals(npc1.f_menpai))
            {
                return true;
            }
            return false;
        });
        List<M_Npc> npcDate1_2 = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (!entity.f_isteammate && !string.IsNullOrEmpty(entity.f_area) && entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.9f)
            && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.5f) && entity.f_menpai.Equals(npc1.f_menpai))
            {
                return true;
            }
            return false;
        });
        _Npc1 = npcDate1_1[UnityEngine.Random.Range(0, npcDate1_1.Count)];
        _Npc2 = npcDate1_2[UnityEngine.Random.Range(0, npcDate1_2.Count)];

        M_GItem miji = M_GItem.FindEntity(delegate (M_GItem entity)
        {
            return entity.f_name.Equals(_JiaoXue.f_mijiname);
        });
        M_Area area = M_Area.FindEntity(delegate (M_Area entity)
        {
            return entity.f_name.Equals(npc1.f_area);
        });
        QuestDialogueInfo qdi = new QuestDialogueInfo();
        qdi.conversation = "Event_TouMiJi";
        qdi.variables.Add("step", 0);
        qdi.variables.Add("menpai", npc1.f_menpai.ToShowString());
        qdi.variables.Add("didian", area.f_didian.ToString());
        qdi.variables.Add("npcname", _Npc2.f_name);
        qdi.variables.Add("miji", miji.f_chnname);

        GameDialogue.StartConversation(_Npc1, qdi);
    }

    /**
        事件中做出的反映
       **/
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo qdi = new QuestDialogueInfo();

        if (msg.message.Equals("偷秘笈"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            // Roll 0–99: below 30 (30%) gives the 秘笈 and the larger 侠义 loss, 30–59 (30%) gives
            // only the smaller loss, and 60–99 (40%) changes nothing.
            int index = UnityEngine.Random.Range(0, 100);
            if (index < 30)
            {
                qdi.variables.Add("step", 1);
                GameResult.Begin();
                M_GItem miji = M_GItem.FindEntity(delegate (M_GItem entity)
                {
                    return entity.f_name.Equals(_JiaoXue.f_mijiname);
                });
                // Adds one copy to the "ZhuJue" bag and marks the entry learned, so it no longer
                // qualifies in GetPercent or Init.
                miji.AddToXingNang("ZhuJue", 1);
                _JiaoXue.f_islearn = true;
                GameResult.Append("获得了" + miji.f_chnname, ResultType.GOOD);
                // The amount comes from XiaYi with 20 and 0.35, and it is subtracted and reported
                // only when positive.
                int value = zhuJue.XiaYi(false, 20, 0.35f);
                if (value > 0)
                {
                    zhuJue.f_xiayi -= value;
                    GameResult.Append("侠义值 -" + value, ResultType.BAD);
                    ZhuJue.UpdateInfo();
                }
            }
            else if (index < 60)
            {
                qdi.variables.Add("step", 2);
                int value = zhuJue.XiaYi(false, 10, 0.16f);
                if (value > 0)
                {
                    zhuJue.f_xiayi -= value;
                    // In this branch the result list is begun only when there is a loss to report.
                    GameResult.Begin();
                    GameResult.Append("侠义值 -" + value, ResultType.BAD);
                    ZhuJue.UpdateInfo();
                }
            }
            else
            {
                qdi.variables.Add("step", 3);
            }

        }
        else if (msg.message.Equals("制服"))
        {
            // Both NPCs fight the player; 制服战斗 is the message handled next, with boolParam as the
            // outcome.
            GameBattle.Event_2v1(_Npc1, _Npc2, "制服战斗");
        }
        else if (msg.message.Equals("制服战斗"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            qdi.conversation = "Event_TouMiJi";
            if (msg.boolParam) //胜利
            {
                GameResult.Append("击败了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.GOOD);
                // After a win, the 秘笈 is taken with a 50% chance (step 4); otherwise step 5
                // applies only the smaller 侠义 loss.
                int index = UnityEngine.Random.Range(0, 100);
                if (index < 50)
                {
                    qdi.variables.Add("step", 4);
                    M_GItem miji = M_GItem.FindEntity(delegate (M_GItem entity)
                    {
                        return entity.f_name.Equals(_JiaoXue.f_mijiname);
                    });
                    miji.AddToXingNang("ZhuJue", 1);
                    _JiaoXue.f_islearn = true;
                    GameResult.Append("获得了" + miji.f_chnname, ResultType.GOOD);
                    int value = zhuJue.XiaYi(false, 20, 0.35f);
                    if (value > 0)
                    {
                        zhuJue.f_xiayi -= value;
                        GameResult.Append("侠义值 -" + value, ResultType.BAD);
                        ZhuJue.UpdateInfo();
                    }
                }
                else
                {
                    qdi.variables.Add("step", 5);
                    int value = zhuJue.XiaYi(false, 10, 0.16f);
                    if (value > 0)
                    {
                        zhuJue.f_xiayi -= value;
                        GameResult.Append("侠义值 -" + value, ResultType.BAD);
                        ZhuJue.UpdateInfo();
                    }
                }
            }
            else
            {
                GameResult.Append("败给了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.BAD);
                // A loss gives step 6 with the smaller 侠义 loss, then a backup and the ShangBing
                // check that decides whether ads are offered.
                qdi.variables.Add("step", 6);
                //减侠义值
                int value = zhuJue.XiaYi(false, 10, 0.16f);
                if (value > 0)
                {
                    zhuJue.f_xiayi -= value;
                    GameResult.Append("侠义值 -" + value, ResultType.BAD);
                    ZhuJue.UpdateInfo();

                }

                DB.BackUp();
                bool hasShangbing = ShangBing.GetShangBing(false);
                qdi.variables.Add("showads", Ads.OK && hasShangbing);
                //刷新自己信息
                Top.UpdateTop();
            }
            ZhuJue.UpdateInfo();
            // Restarts the conversation with _Npc1 and the chosen step so the dialogue shows the
            // outcome.
            GameDialogue.StartConversation(_Npc1, qdi);
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return qdi;
    }
}
