/*
 * Runs an event in which a female NPC with f_liandan of at least 1 leads to 服下丹药, which raises or
 * lowers one of four stats at random. GetPercent allows the event only while all four stats are
 * inside their range. Init finds the NPC and opens Event_ShiYao, and ReceiveMsg applies the
 * change. Gains are capped at 999 plus the stat's own max_plus field and losses at the current
 * value, so a stat that starts in range stays between 0 and its cap.
 */
using System;
using System.Collections.Generic;

public class E_ShiYao : EventClass
{

    /// <summary>
    /// Scores a flat 30 when 膂力, 根骨, 体魄 and 身法 are each above 0 and below 999 plus their own
    /// max_plus; any stat at 0 or at its cap gives 0.
    /// </summary>
    new public static int GetPercent() { // 获取percent
        int per = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (zhuJue.f_lvli > 0 && zhuJue.f_lvli < 999 + zhuJue.f_lvli_max_plus &&
            zhuJue.f_gengu > 0 && zhuJue.f_gengu < 999 + zhuJue.f_gengu_max_plus &&
            zhuJue.f_tipo > 0 && zhuJue.f_tipo < 999 + zhuJue.f_tipo_max_plus &&
            zhuJue.f_shenfa > 0 && zhuJue.f_shenfa < 999 + zhuJue.f_shenfa_max_plus)
            per = 30;
        return per;
    }

    public override void Init() // 初始化
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // M_Npc
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    // Candidates are non-teammate ordinary women with an area and f_liandan of at
                    // least 1.
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_liandan.CompareTo(1) >= 0)
                                if (entity.f_sex.Equals(Sex.女))
                                {
                                    return true;
                                }
                    return false;
                });
        // With no candidate the event ends at once and no conversation starts.
        if (npcs.Count == 0)
        {
            isFinish = true;
            return;
        }
        M_Npc npc = npcs[UnityEngine.Random.Range(0, npcs.Count)];
        QuestDialogueInfo aInfo = new QuestDialogueInfo();
        aInfo.conversation = "Event_ShiYao";
        aInfo.variables["chenghu"] = zhuJue.f_sex.GetChengHu();
        GameDialogue.StartConversation(npc, aInfo);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) // 收到消息
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        if (msg.message.Equals("服下丹药")) // 「服下丹药」点击
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            List<ShuXingType> shuXingTypes = new List<ShuXingType>();
            shuXingTypes.Add(ShuXingType.膂力);
            shuXingTypes.Add(ShuXingType.根骨);
            shuXingTypes.Add(ShuXingType.体魄);
            shuXingTypes.Add(ShuXingType.身法);
            List<ShuXingType> typeList = shuXingTypes;
            // Each of the four stats is equally likely.
            ShuXingType type = typeList[UnityEngine.Random.Range(0, typeList.Count)];
            // Range(0, 100) gives 0 to 99, so 66 of the 100 values are good outcomes.
            bool isGood = UnityEngine.Random.Range(0, 100) < 66;
            if (!isGood)
            {
                // DB.BackUp and showads are set only on the bad outcome, before the stat is
                // lowered.
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
            }
            int newValue = 0;
            switch (type)
            {
                case ShuXingType.膂力:
                    // M_ZhuJue
                    if (isGood)
                    {
                        // The gain is Range(5, 13), that is 5 to 12, cut to the room left under
                        // the cap. Example: 膂力 995 with max_plus 0 and a roll of 8 gains 4 to
                        // reach 999.
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_lvli_max_plus + 999 - zhuJue.f_lvli, UnityEngine.Random.Range(5, 13));
                        zhuJue.f_lvli += newValue;
                    }
                    else
                    {
                        // The loss is Range(4, 11), that is 4 to 10, cut to the current value so
                        // the stat stops at 0. Example: 膂力 6 with a roll of 9 loses 6.
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_lvli, UnityEngine.Random.Range(4, 11));
                        zhuJue.f_lvli -= newValue;
                    }
                    break;
                case ShuXingType.根骨:
                    // M_ZhuJue
                    if (isGood)
                    {
                        // This case and the two after it repeat the 膂力 rules, each with its own
                        // stat and max_plus field.
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_gengu_max_plus + 999 - zhuJue.f_gengu, UnityEngine.Random.Range(5, 13));
                        zhuJue.f_gengu += newValue;
                    }
                    else
                    {
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_gengu, UnityEngine.Random.Range(4, 11));
                        zhuJue.f_gengu -= newValue;
                    }
                    break;
                case ShuXingType.体魄:
                    // M_ZhuJue
                    if (isGood)
                    {
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_tipo_max_plus + 999 - zhuJue.f_tipo, UnityEngine.Random.Range(5, 13));
                        zhuJue.f_tipo += newValue;
                    }
                    else
                    {
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_tipo, UnityEngine.Random.Range(4, 11));
                        zhuJue.f_tipo -= newValue;
                    }
                    break;
                case ShuXingType.身法:
                    // M_ZhuJue
                    if (isGood)
                    {
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_shenfa_max_plus + 999 - zhuJue.f_shenfa, UnityEngine.Random.Range(5, 13));
                        zhuJue.f_shenfa += newValue;
                    }
                    else
                    {
                        newValue = UnityEngine.Mathf.Min(zhuJue.f_shenfa, UnityEngine.Random.Range(4, 11));
                        zhuJue.f_shenfa -= newValue;
                    }
                    break;
            }
            if (isGood)
            {
                // The enum member name serves as the stat label, and step 1 or 2 tells the
                // dialogue which result to play.
                GameResult.Append(type.ToString() + " +" + newValue, ResultType.GOOD);
                info.variables["step"] = 1;
            }
            else
            {
                EventResult.Append(type.ToString() + " -" + newValue, ResultType.BAD);
                info.variables["step"] = 2;
            }
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("结束")) // 「结束」点击
        {
            isFinish = true;
        }
        return info;
    }
}
