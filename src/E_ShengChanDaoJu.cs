/*
 * Runs an event in which an NPC, chosen by f_duanzao or f_caifeng, can make equipment from a
 * recipe in exchange for a material in the hero's bag. GetPercent scores the event by how many
 * suitable recipes the hero can pay for. Init picks one such recipe and an NPC and opens
 * Event_ShengChanDaoJu, and ReceiveMsg settles the 交纳 choice. Recipes must be basic, produce the
 * type from GetZhuJueWuQiType or 防具, and sit in a rarity band set by f_dengji. That type passes
 * from GetPercent to Init through a static field, so GetPercent must run first.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class E_ShengChanDaoJu : EventClass
{
    /// <summary>
    /// The recipe chosen in Init; 交纳 may create its product.
    /// </summary>
    M_PeiFang _PeiFang;
    /// <summary>
    /// The bag row holding the recipe's first material; 交纳 deducts _Qty from it.
    /// </summary>
    M_XingNang _XingNang;
    /// <summary>
    /// The material cost, RoundToInt(f_cailiao1qty × 0.6), which is paid whether or not crafting
    /// succeeds.
    /// </summary>
    int _Qty;
    /// <summary>
    /// Static, so the value GetPercent computes on a throwaway instance is still there when Init
    /// runs on another instance.
    /// </summary>
    static ItemType _WuQiType;

    /// <summary>
    /// Adds 15 for every matching recipe the hero can pay for, so three affordable recipes score 45
    /// and none scores 0.
    /// </summary>
    new public static int GetPercent() { // 获取percent
        int per = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        _WuQiType = new E_ShengChanDaoJu().GetZhuJueWuQiType();

        ItemRare rareMin = ItemRare.一阶;
        ItemRare rareMax = ItemRare.一阶;
        // Maps f_dengji to an inclusive rarity band; unlisted values fall to the 一阶-only default,
        // the same as 江湖新秀.
        switch (zhuJue.f_dengji)
        {
            case Dengji.江湖新秀:
            default:
                rareMin = ItemRare.一阶;
                rareMax = ItemRare.一阶;
                break;
            case Dengji.江湖少侠:
                rareMin = ItemRare.一阶;
                rareMax = ItemRare.二阶;
                break;
            case Dengji.江湖大侠:
                rareMin = ItemRare.二阶;
                rareMax = ItemRare.三阶;
                break;
            case Dengji.一代宗师:
                rareMin = ItemRare.三阶;
                rareMax = ItemRare.四阶;
                break;
            case Dengji.绝世高人:
                rareMin = ItemRare.四阶;
                rareMax = ItemRare.五阶;
                break;
        }
        List<M_PeiFang> pList = M_PeiFang.FindEntities((M_PeiFang entity) =>
                {
                    if (entity.f_chanwutype.Equals(_WuQiType)
                        || entity.f_chanwutype.Equals(ItemType.防具))
                        if (entity.f_chanwurare.CompareTo(rareMin) >= 0 && entity.f_chanwurare.CompareTo(rareMax) <= 0)
                            if (entity.f_isbasic)
                                {
                                    return true;
                                }
                    return false;
                });
        foreach (M_PeiFang peiFang in pList)
        {
            // Cost example: a first-material quantity of 10 needs 6 in the bag.
            int qty = UnityEngine.Mathf.RoundToInt(peiFang.f_cailiao1qty * 0.6f);
            // M_XingNang
            M_XingNang xingNang = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_juesename.Equals("ZhuJue")
                    && entity.f_daojuname.Equals(peiFang.f_cailiao1)
                    && entity.f_qty >= qty;
                });
            if (xingNang != null)
            {
                per += 15;
            }
        }
        return per;
    }

    public override void Init() // 初始化
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        ItemRare rareMin = ItemRare.一阶;
        ItemRare rareMax = ItemRare.一阶;
        // This is the same band table as GetPercent; the two must change together, or Init may
        // find none of the recipes GetPercent counted.
        switch (zhuJue.f_dengji)
        {
            case Dengji.江湖新秀:
            default:
                rareMin = ItemRare.一阶;
                rareMax = ItemRare.一阶;
                break;
            case Dengji.江湖少侠:
                rareMin = ItemRare.一阶;
                rareMax = ItemRare.二阶;
                break;
            case Dengji.江湖大侠:
                rareMin = ItemRare.二阶;
                rareMax = ItemRare.三阶;
                break;
            case Dengji.一代宗师:
                rareMin = ItemRare.三阶;
                rareMax = ItemRare.四阶;
                break;
            case Dengji.绝世高人:
                rareMin = ItemRare.四阶;
                rareMax = ItemRare.五阶;
                break;
        }
        // Copied into a local so the filters below capture the value set by the last GetPercent
        // call.
        ItemType wuqiType = _WuQiType;
        List<M_PeiFang> pList = M_PeiFang.FindEntities((M_PeiFang entity) =>
                {
                    if (entity.f_chanwutype.Equals(wuqiType)
                        || entity.f_chanwutype.Equals(ItemType.防具))
                        if (entity.f_chanwurare.CompareTo(rareMin) >= 0 && entity.f_chanwurare.CompareTo(rareMax) <= 0)
                            if (entity.f_isbasic)
                                {
                                    return true;
                                }
                    return false;
                });
        // Only affordable recipes reach viewList, which is the same set GetPercent counted.
        List<M_PeiFang> viewList = new List<M_PeiFang>();
        foreach (M_PeiFang peiFang in pList)
        {
            int qty = UnityEngine.Mathf.RoundToInt(peiFang.f_cailiao1qty * 0.6f);
            // M_XingNang
            M_XingNang xingNang = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_juesename.Equals("ZhuJue")
                    && entity.f_daojuname.Equals(peiFang.f_cailiao1)
                    && entity.f_qty >= qty;
                });
            if (xingNang != null)
            {
                viewList.Add(peiFang);
            }
        }
        _PeiFang = viewList[UnityEngine.Random.Range(0, viewList.Count)];
        _Qty = UnityEngine.Mathf.RoundToInt(_PeiFang.f_cailiao1qty * 0.6f);
        // M_XingNang
        _XingNang = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_juesename.Equals("ZhuJue")
                    && entity.f_daojuname.Equals(_PeiFang.f_cailiao1)
                    && entity.f_qty >= _Qty;
                });
        List<M_Npc> npcList;
        // A recipe producing the weapon type needs an NPC with f_duanzao above 1, and a 防具 recipe
        // needs f_caifeng above 1; both also require f_qinmidu of at least 0.
        if (_PeiFang.f_chanwutype.Equals(wuqiType))
        {
            npcList = M_Npc.FindEntities((M_Npc entity) =>
                    {
                        if (!entity.f_isteammate)
                            if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                                if (entity.f_duanzao.CompareTo(1) > 0)
                                    if (entity.f_qinmidu >= 0)
                                    {
                                        return true;
                                    }
                        return false;
                    },
                    null,
                    (M_Npc x, M_Npc y) =>
                    {//按某规则比较大小
                        return y.f_duanzao - x.f_duanzao;
                    }); // M_Npc
        }
        else
        {
            npcList = M_Npc.FindEntities((M_Npc entity) =>
                    {
                        if (!entity.f_isteammate)
                            if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                                if (entity.f_caifeng.CompareTo(1) > 0)
                                    if (entity.f_qinmidu >= 0)
                                    {
                                        return true;
                                    }
                        return false;
                    },
                    null,
                    (M_Npc x, M_Npc y) =>
                    {//按某规则比较大小
                        return y.f_duanzao - x.f_duanzao;
                    }); // M_Npc
        }
        M_Npc npc = npcList[UnityEngine.Random.Range(0, npcList.Count)];
        M_GItem itemEntity = M_GItem.FindEntity((M_GItem entity) =>
                {
                    return entity.f_name.Equals(_XingNang.f_daojuname);
                });
        // The recipe's product item, whose f_chnname and GetDanWei unit fill the dialogue
        // variables.
        M_GItem removeEntity = M_GItem.FindEntity((M_GItem entity) =>
                {
                    return entity.f_name.Equals(_PeiFang.f_chanwuname);
                });
        QuestDialogueInfo aInfo = new QuestDialogueInfo();
        aInfo.conversation = "Event_ShengChanDaoJu";
        aInfo.variables["chenghu"] = zhuJue.f_sex.GetChengHu();
        aInfo.variables["itemname"] = removeEntity.f_chnname;
        aInfo.variables["liangci"] = removeEntity.f_type.GetDanWei();
        // cailiao is the cost, the material's unit and its name joined without spaces.
        aInfo.variables["cailiao"] = _Qty + itemEntity.f_type.GetDanWei() + itemEntity.f_chnname;
        GameDialogue.StartConversation(npc, aInfo);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) // 收到消息
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        if (msg.message.Equals("交纳")) // 「交纳」点击
        {
            // M_GItem
            M_GItem itemEntity = M_GItem.FindEntity((M_GItem entity) =>
                    {
                        return entity.f_name.Equals(_XingNang.f_daojuname);
                    });
            EventResult.Begin();
            // Range(0, 100) yields 0 to 99, so values 0 to 59 give success 60% of the time.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < 60)
            {
                // M_GItem
                M_GItem removeEntity = M_GItem.FindEntity((M_GItem entity) =>
                        {
                            return entity.f_name.Equals(_PeiFang.f_chanwuname);
                        });
                // On success the recipe builds a new bag entry, which is assigned to ZhuJue,
                // marked new and passed to MuBiaoPage.GetItem.
                M_XingNang newEntity = _PeiFang.CreateZhuangBei();
                newEntity.f_juesename = "ZhuJue";
                newEntity.f_isnew = true;
                MuBiaoPage.GetItem(newEntity);
                GameResult.Append("得到了「" + removeEntity.f_chnname + "」", ResultType.GOOD);
                info.variables["step"] = 1;
            }
            else
            {
                // On failure nothing is created; step 2 and showads go to the dialogue.
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
                info.variables["step"] = 2;
            }
            // The material is paid on both outcomes, and a row that drops to 0 or below is
            // deleted.
            _XingNang.f_qty = _XingNang.f_qty - _Qty;
            if (_XingNang.f_qty <= 0)
                _XingNang.Delete();
            EventResult.Append("失去了" + itemEntity.f_chnname + "×" + _Qty, ResultType.BAD);
        }
        else if (msg.message.Equals("结束")) // 「结束」点击
        {
            isFinish = true;
        }
        return info;
    }
}
