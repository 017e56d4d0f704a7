/*
 * Start runs p2. p1, which Start does not call, creates two M_GYaoQing quests per JueSeType.普通 NPC
 * that has an area. The first is a 功力 quest whose threshold comes from M_NpcGongLi. The second
 * type comes from growth type, 侠义, sect or, for 特殊 NPCs, life skills. p2 updates existing quests:
 * for 功力 it equips gear built by newItem from M_PeiFang recipes, runs GongLi.Count, and rounds the
 * resulting f_gongli into f_intvalue. For the four attribute types it lowers f_intvalue by 100.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using UnityEngine;

public class YaoQingTest : MonoBehaviour
{
    void Start()
    {
        p2();
    }

    private void p2()
    {
        foreach(M_Npc npc in M_Npc.FindEntities(entity => { 
            return entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area);
        }))
        {
            foreach (M_GYaoQing quest in M_GYaoQing.FindEntities(entity =>
            {
                return entity.f_juesename.Equals(npc.f_name);
            }))
            {
                if (quest.f_yaoqingtype.Equals(YaoQingType.功力))
                {
                    // The weapon is built from the recipe whose product matches f_wuqiname. Its
                    // f_zhuangbeiid is stored on the NPC before ChangeZhuangBei receives it with
                    // null as the first argument.
                    M_XingNang linshiWuqi = newItem(M_PeiFang.FindEntity(e => { return e.f_chanwuname.Equals(npc.f_wuqiname); }));
                    linshiWuqi.f_juesename = npc.f_name;
                    npc.f_wuqingid = linshiWuqi.f_zhuangbeiid;
                    npc.ChangeZhuangBei(null, linshiWuqi);

                    M_XingNang linshiFangJu = newItem(M_PeiFang.FindEntity(e => { return e.f_chanwuname.Equals(npc.f_fangjuname); }));
                    linshiFangJu.f_juesename = npc.f_name;
                    npc.f_fangjuid = linshiFangJu.f_zhuangbeiid;
                    npc.ChangeZhuangBei(null, linshiFangJu);

                    // GongLi.Count runs after both pieces are equipped, and f_gongli is read right
                    // after it.
                    GongLi.Count(npc);

                    int intvalue = 500;
                    // At 10000 or more the value rounds down to a multiple of 2000, so 13500 gives
                    // 12000. Below that it rounds to a multiple of 1000, so 9800 gives 9000.
                    // Anything under 1000 becomes 0 and is replaced by 500.
                    if (npc.f_gongli >= 10000)
                    {
                        intvalue = Mathf.FloorToInt(npc.f_gongli / 2000.0f) * 2000;
                    }
                    else
                    {
                        intvalue = Mathf.FloorToInt(npc.f_gongli / 1000.0f) * 1000;
                    }
                    if (intvalue == 0)
                    {
                        intvalue = 500;
                    }
                    quest.f_intvalue = intvalue;
                }
                else if (quest.f_yaoqingtype.Equals(YaoQingType.膂力) || quest.f_yaoqingtype.Equals(YaoQingType.根骨) || quest.f_yaoqingtype.Equals(YaoQingType.身法) || quest.f_yaoqingtype.Equals(YaoQingType.体魄))
                {
                    // This subtracts from the stored value, so every run lowers these thresholds
                    // by another 100.
                    quest.f_intvalue -= 100;
                }
            }
        }
    }

    /// <summary>
    /// Builds a bag entry from a recipe's product name, quantity, type and rank, with fresh
    /// ID.create values as name and f_zhuangbeiid. The main stat is set to the recipe's minimum,
    /// f_zhushuxingmin.
    /// </summary>
    private static M_XingNang newItem(M_PeiFang peiFang)
    {
        M_XingNang item = M_XingNang.NewEntity();
        item.f_name = ID.create().ToString();
        item.f_daojuname = peiFang.f_chanwuname;
        item.f_qty = peiFang.f_chanwuqty;
        item.f_type = peiFang.f_chanwutype;
        item.f_rare = peiFang.f_chanwurare;
        item.f_zhuangbeiid = ID.create();
        item.f_zhushuxing = peiFang.f_zhushuxingmin;
        return item;
    }

    private void p1()
    {
        foreach (M_Npc npc in M_Npc.FindEntities(entity => {
            return entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area);
        }))
        {
            M_GYaoQing quest = M_GYaoQing.NewEntity();
            quest.f_name = npc.f_name + "1";
            quest.f_juesename = npc.f_name;
            quest.f_yaoqingtype = YaoQingType.功力;
            // The row must match both the NPC name and its current f_lv. When no row matches, the
            // threshold stays 500.
            M_NpcGongLi gongLi = M_NpcGongLi.FindEntity(entity =>
            { 
                return entity.f_juesename.Equals(npc.f_name) && entity.f_lv.Equals(npc.f_lv);
            });
            int intvalue = 500;
            if(gongLi != null)
            {
                if (gongLi.f_gongli >= 10000)
                {
                    intvalue = Mathf.FloorToInt(gongLi.f_gongli / 2000.0f) * 2000;
                }
                else
                {
                    intvalue = Mathf.FloorToInt(gongLi.f_gongli / 1000.0f) * 1000;
                }
            }
            if (intvalue == 0)
            {
                intvalue = 500;
            }
            quest.f_intvalue = intvalue;
            List<YaoQingType> list = new List<YaoQingType>();
            // f_changzhangtype can equal at most one of these four single types, so list ends up
            // with at most one entry. Combined types such as 体魄根骨 add none.
            if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.膂力))
            {
                list.Add(YaoQingType.膂力);
            }
            if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.根骨))
            {
                list.Add(YaoQingType.根骨);
            }
            if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.身法))
            {
                list.Add(YaoQingType.身法);
            }
            if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.体魄))
            {
                list.Add(YaoQingType.体魄);
            }
            YaoQingType type = YaoQingType.地位;
            if (list.Count > 0)
            {
                type = list[UnityEngine.Random.Range(0, list.Count)];
            }
            else
            {
                // Without a single growth type, 侠义 of 50 or more gives 侠义大于 and −50 or less gives
                // 侠义小于. Otherwise any sect other than MenPai.江湖 gives 地位, and anything left over
                // also falls back to 地位.
                if (npc.f_xiayi >= 50)
                {
                    list.Add(YaoQingType.侠义大于);
                }
                else if (npc.f_xiayi <= -50)
                {
                    list.Add(YaoQingType.侠义小于);
                }
                else if (!npc.f_menpai.Equals(MenPai.江湖))
                {
                    list.Add(YaoQingType.地位);
                }

                if (list.Count == 0)
                {
                    type = YaoQingType.地位;
                }
                else
                {
                    type = list[UnityEngine.Random.Range(0, list.Count)];
                }
            }
            // 特殊 NPCs replace the chosen type with a life skill. list is reset, so no earlier pick
            // carries over.
            if (npc.f_rare.Equals(NPC_Rare.特殊))
            {
                list = new List<YaoQingType>();
                List<YaoQingType> list2 = new List<YaoQingType>();
                // Each skill is projected as base + growth × (10 − f_lv_0). Base 2 with growth 0.5
                // at f_lv_0 4 gives 2 + 0.5 × 6 = 5, which qualifies for list2. A result of 4 up
                // to 5 goes to list.
                if ((npc.f_wakuang_0 + npc.f_wakuang_up * (10 - npc.f_lv_0)).CompareTo(5f) >= 0)
                {
                    list2.Add(YaoQingType.挖矿);
                }
                else if ((npc.f_wakuang_0 + npc.f_wakuang_up * (10 - npc.f_lv_0)).CompareTo(4f) >= 0)
                {
                    list.Add(YaoQingType.挖矿);
                }
                if ((npc.f_caiyao_0 + npc.f_caiyao_up * (10 - npc.f_lv_0)).CompareTo(5f) >= 0)
                {
                    list2.Add(YaoQingType.采药);
                }
                else if ((npc.f_caiyao_0 + npc.f_caiyao_up * (10 - npc.f_lv_0)).CompareTo(4f) >= 0)
                {
                    list.Add(YaoQingType.采药);
                }
                if ((npc.f_dalie_0 + npc.f_dalie_up * (10 - npc.f_lv_0)).CompareTo(5f) >= 0)
                {
                    list2.Add(YaoQingType.打猎);
                }
                else if ((npc.f_dalie_0 + npc.f_dalie_up * (10 - npc.f_lv_0)).CompareTo(4f) >= 0)
                {
                    list.Add(YaoQingType.打猎);
                }
                if ((npc.f_duanzao_0 + npc.f_duanzao_up * (10 - npc.f_lv_0)).CompareTo(5f) >= 0)
                {
                    list2.Add(YaoQingType.锻造);
                }
                else if ((npc.f_duanzao_0 + npc.f_duanzao_up * (10 - npc.f_lv_0)).CompareTo(4f) >= 0)
                {
                    list.Add(YaoQingType.锻造);
                }
                if ((npc.f_liandan_0 + npc.f_liandan_up * (10 - npc.f_lv_0)).CompareTo(5f) >= 0)
                {
                    list2.Add(YaoQingType.炼丹);
                }
                else if ((npc.f_liandan_0 + npc.f_liandan_up * (10 - npc.f_lv_0)).CompareTo(4f) >= 0)
                {
                    list.Add(YaoQingType.炼丹);
                }
                if ((npc.f_caifeng_0 + npc.f_caifeng_up * (10 - npc.f_lv_0)).CompareTo(5f) >= 0)
                {
                    list2.Add(YaoQingType.裁缝);
                }
                else if ((npc.f_caifeng_0 + npc.f_caifeng_up * (10 - npc.f_lv_0)).CompareTo(4f) >= 0)
                {
                    list.Add(YaoQingType.裁缝);
                }
                // Skills projected at 5 or more are preferred. The 4 to 5 group is used only when
                // no skill reaches 5.
                if (list2.Count > 0)
                {
                    type = list2[UnityEngine.Random.Range(0, list2.Count)];
                } else
                {
                    type = list[UnityEngine.Random.Range(0, list.Count)];
                }
            }
            // The first quest is already created by its own NewEntity call, so reusing the
            // variable here does not replace it.
            quest = M_GYaoQing.NewEntity();
            quest.f_name = npc.f_name + "2";
            quest.f_juesename = npc.f_name;
            quest.f_yaoqingtype = type;
            if (type.Equals(YaoQingType.地位))
            {
                quest.f_stringvalue = npc.f_diwei.ToString();
            }
            else if (type.Equals(YaoQingType.侠义大于))
            {
                // The threshold is 侠义 minus 20, floored to tens. 57 gives 37 / 10 = 3.7, floored
                // to 3, so 30. For 侠义小于, −57 gives −37, floored to −4, so −40.
                quest.f_intvalue = Mathf.FloorToInt((npc.f_xiayi - 20) / 10f) * 10;
            }
            else if (type.Equals(YaoQingType.侠义小于))
            {
                quest.f_intvalue = Mathf.FloorToInt((npc.f_xiayi + 20) / 10f) * 10;
            }
            else if (type.Equals(YaoQingType.膂力) || type.Equals(YaoQingType.根骨) || type.Equals(YaoQingType.体魄) || type.Equals(YaoQingType.身法))
            {
                // Attribute quests use the NPC's f_chushizhi as their threshold.
                quest.f_intvalue = npc.f_chushizhi;
            }
            else
            {
                // All life-skill types share the fixed value 2.
                quest.f_intvalue = 2;
            }
        }
    }
}
