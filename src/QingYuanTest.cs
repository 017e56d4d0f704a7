/*
 * Start runs p5, which fills f_reward on every M_QingYuan that has none. It draws without
 * replacement from two fixed pools of item names, or it picks a shop entry whose ItemType is one
 * of six and whose rank follows the NPC's NPC_Rare. The other methods, p1 to p4, fill
 * f_missiontarget for particular quest types. p2 uses createQingYuan to give each NPC that has no
 * quests a pair of them. None of these is called from Start.
 */
using PixelCrushers.DialogueSystem;
using System.Collections.Generic;
using UnityEngine;

public class QingYuanTest : MonoBehaviour
{
    void Start()
    {
        p5();
    }

    void p5()
    {
        // Only quests with a null or empty reward are selected, so filled quests keep their reward
        // on a rerun.
        List<M_QingYuan> qingYuans = M_QingYuan.FindEntities(entity =>
        {
            return string.IsNullOrEmpty(entity.f_reward);
        });
        // The pools hold 11 × 6 + 9 = 75 and 3 × 6 + 10 = 28 entries. Each draw removes its entry,
        // so these counts bound how many rewards each pool can give.
        List<string> hasHuzhushui = new List<string>();
        List<string> no = new List<string>();
        for(int i = 0; i < 11; i++)
        {
            hasHuzhushui.Add("海魄石");
            hasHuzhushui.Add("天工石");
            hasHuzhushui.Add("神照石");
            hasHuzhushui.Add("赤日石");
            hasHuzhushui.Add("月光石");
            hasHuzhushui.Add("金刚石");
            if(i< 9)
            {
                hasHuzhushui.Add("仙鹤草");
            }
        }
        for(int i = 0; i < 3; i++)
        {
            no.Add("青金石");
            no.Add("绿松石");
            no.Add("鸡血石");
            no.Add("昆吾石");
            no.Add("先天石");
            no.Add("七星石");
        }
        for(int i = 0; i < 10; i++)
        {
            no.Add("藏红花");
        }
        ItemType[] types = new ItemType[6] {
            ItemType.琴谱,
            ItemType.棋谱,
            ItemType.书法,
            ItemType.绘画,
            ItemType.茶类,
            ItemType.酒类,
        };
        int index = 0;
        foreach(M_QingYuan qy in qingYuans)
        {
            // The owning NPC is looked up by name, and its f_rare decides both the pool and the
            // shop tier below.
            M_Npc npc = M_Npc.FindEntity(entity =>
            {
                return entity.f_name.Equals(qy.f_juesename);
            });
            // For 情缘_决战, NPCs rated NPC_Rare.平庸 draw from no, and every other rating draws from
            // hasHuzhushui.
            if (qy.f_questtype.Equals(QuestType.情缘_决战))
            {
                if (npc.f_rare.Equals(NPC_Rare.平庸))
                {
                    index = UnityEngine.Random.Range(0, no.Count);
                    qy.f_reward = no[index];
                    no.RemoveAt(index);
                }
                else
                {
                    index = UnityEngine.Random.Range(0, hasHuzhushui.Count);
                    qy.f_reward = hasHuzhushui[index];
                    hasHuzhushui.RemoveAt(index);
                }
            }
            else if (qy.f_questtype.Equals(QuestType.情缘_求物))
            {
                // For 情缘_求物, NPC_Rare.特殊 draws from no, and the rest get a shop item.
                if (npc.f_rare.Equals(NPC_Rare.特殊))
                {
                    index = UnityEngine.Random.Range(0, no.Count);
                    qy.f_reward = no[index];
                    no.RemoveAt(index);
                }
                else
                {
                    // 超凡 and 卓越 map to 五阶, 出众 and 良好 map to 四阶, and any other rating keeps 三阶.
                    ItemRare rare = ItemRare.三阶;
                    if (npc.f_rare.Equals(NPC_Rare.超凡) || npc.f_rare.Equals(NPC_Rare.卓越))
                    {
                        rare = ItemRare.五阶;
                    }
                    else if (npc.f_rare.Equals(NPC_Rare.出众) || npc.f_rare.Equals(NPC_Rare.良好))
                    {
                        rare = ItemRare.四阶;
                    }
                    ItemType type = types[UnityEngine.Random.Range(0, types.Length)];
                    // Only entries with f_chuxianjilv below 1 match. p4 picks quest targets with
                    // the opposite test, so for a given type and tier the reward and the target
                    // never come from the same entry.
                    M_Shop shop = M_Shop.FindEntity(entity =>
                    {
                        if (entity.f_type.Equals(type))
                        {
                            if (entity.f_rare.Equals(rare))
                            {
                                return entity.f_chuxianjilv < 1;
                            }
                        }
                        return false;
                    });
                    qy.f_reward = shop.f_daojuname;
                }
            }
            else if(qy.f_questtype.Equals(QuestType.情缘_挑战书))
            {
                // A 情缘_挑战书 quest gets a pool reward only when the same NPC also has a quest with
                // f_youhaodu exactly 100. Otherwise it follows the same tier and shop rule as
                // 情缘_求物.
                M_QingYuan qy2 = M_QingYuan.FindEntity(entity => { 
                    return entity.f_juesename.Equals(qy.f_juesename) && entity.f_youhaodu == 100;
                });
                if(qy2 != null)
                {
                    index = UnityEngine.Random.Range(0, hasHuzhushui.Count);
                    qy.f_reward = hasHuzhushui[index];
                    hasHuzhushui.RemoveAt(index);
                }
                else
                {
                    ItemRare rare = ItemRare.三阶;
                    if (npc.f_rare.Equals(NPC_Rare.超凡) || npc.f_rare.Equals(NPC_Rare.卓越))
                    {
                        rare = ItemRare.五阶;
                    }
                    else if (npc.f_rare.Equals(NPC_Rare.出众) || npc.f_rare.Equals(NPC_Rare.良好))
                    {
                        rare = ItemRare.四阶;
                    }
                    ItemType type = types[UnityEngine.Random.Range(0, types.Length)];
                    M_Shop shop = M_Shop.FindEntity(entity =>
                    {
                        if (entity.f_type.Equals(type))
                        {
                            if (entity.f_rare.Equals(rare))
                            {
                                return entity.f_chuxianjilv < 1;
                            }
                        }
                        return false;
                    });
                    qy.f_reward = shop.f_daojuname;
                }
            }
        }
        // These log how many entries remain in each pool after all draws.
        Debug.Log(hasHuzhushui.Count);
        Debug.Log(no.Count);
    }

    /// <summary>
    /// Fills f_missiontarget for 情缘_求物 quests with a shop entry of a random one of the six types.
    /// 超凡 or 特殊 NPCs get 五阶, and all others get 四阶.
    /// </summary>
    void p4()
    {
        List<M_QingYuan> list = M_QingYuan.FindEntities(entity =>
        {
            return entity.f_questtype.Equals(QuestType.情缘_求物);
        });
        ItemType[] types = new ItemType[6] {
            ItemType.琴谱,
            ItemType.棋谱,
            ItemType.书法,
            ItemType.绘画,
            ItemType.茶类,
            ItemType.酒类,
        };
        foreach (M_QingYuan qy in list)
        {
            M_Npc npc = M_Npc.FindEntity(entity =>
            {
                return entity.f_name.Equals(qy.f_juesename);
            });
            ItemRare rare = ItemRare.四阶;
            if (npc.f_rare.Equals(NPC_Rare.超凡) || npc.f_rare.Equals(NPC_Rare.特殊))
            {
                rare = ItemRare.五阶;
            }
            ItemType type = types[UnityEngine.Random.Range(0, types.Length)];
            M_Shop shop = M_Shop.FindEntity(entity =>
            {
                if (entity.f_type.Equals(type))
                {
                    if (entity.f_rare.Equals(rare))
                    {
                        // Only entries whose f_chuxianjilv is 1 or more qualify here.
                        return entity.f_chuxianjilv >= 1;
                    }
                }
                return false;
            });
            qy.f_missiontarget = shop.f_daojuname;
        }
    }
    /// <summary>
    /// Copies f_target from the M_QYTemp row whose f_name equals the quest's NPC name. This is done
    /// for 挑战书 and 决战 quests.
    /// </summary>
    void p3()
    {
        List<M_QingYuan> list = M_QingYuan.FindEntities(entity =>
        {
            return entity.f_questtype.Equals(QuestType.情缘_挑战书) || entity.f_questtype.Equals(QuestType.情缘_决战);
        });
        foreach (M_QingYuan qy in list)
        {
            M_QYTemp qyt = M_QYTemp.FindEntity(entity => { return entity.f_name.Equals(qy.f_juesename); });
            qy.f_missiontarget = qyt.f_target;
        }
    }

    /// <summary>
    /// For 传家宝 quests, the target becomes the f_area of the NPC named in f_strparam1, not the
    /// quest's own NPC.
    /// </summary>
    void p1()
    {
        List<M_QingYuan> list = M_QingYuan.FindEntities(entity =>
        {
            return entity.f_questtype.Equals(QuestType.情缘_传家宝);
        });
        foreach(M_QingYuan qy in list)
        {
            M_Npc npc = M_Npc.FindEntity(entity =>
            {
                return entity.f_name.Equals(qy.f_strparam1);
            });
            qy.f_missiontarget = npc.f_area;
        }
    }

    void p2()
    {
        foreach (M_Npc npc in M_Npc.FindEntities(entity => { return entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area); }))
        {
            List<M_QingYuan> qingYuans = M_QingYuan.FindEntities(entity =>
            {
                return entity.f_juesename.Equals(npc.f_name);
            });
            // NPCs with no quests get the 200 and 300 pair. Those with more than three quests are
            // only logged, so their quests stay as they are.
            if(qingYuans.Count == 0)
            {
                createQingYuan(npc, 200);
                createQingYuan(npc, 300);
            }
            if(qingYuans.Count > 3)
            {
                Debug.Log(npc.f_name);
            }
        }
    }

    /// <summary>
    /// Creates one quest keyed by NPC name and affinity value. It leaves the reward and the mission
    /// target unset.
    /// </summary>
    private void createQingYuan(M_Npc npc, int qinmidu)
    {
        M_QingYuan quest = M_QingYuan.NewEntity();
        // Integer division turns 200 into the suffix 2 and 300 into 3, so each NPC's two quests
        // get distinct names.
        quest.f_name = npc.f_name + qinmidu / 100;
        quest.f_juesename = npc.f_name;
        quest.f_youhaodu = qinmidu;
        // 100 maps to 求物 and 200 to 挑战书, and any other value maps to 决战. So p2's pair is a 挑战书
        // quest and a 决战 quest, and since neither has f_youhaodu 100, p5 gives that 挑战书 a shop
        // reward.
        if (qinmidu == 100)
        {
            quest.f_questtype = QuestType.情缘_求物;
        }
        else if (qinmidu == 200)
        {
            quest.f_questtype = QuestType.情缘_挑战书;
        }
        else
        {
            quest.f_questtype = QuestType.情缘_决战;
        }
    }
}
