/*
 * Runs an escort-delivery quest whose persisted state is one M_RenWu record. Create generates a
 * bandit NPC from a strength band, picks a delivery target NPC and stores the record. Init binds
 * an existing record instead. Check, ReceiveMsg and NextYear each re-fetch the record by f_name,
 * so one of those two must run first. The dialogue role of the speaking NPC and the record's
 * f_step, which runs 1 created, 2 started, 3 robbery cleared, 4 battle lost and 5 delivered,
 * decide what is shown and done. Abandoning, failing, rewarding and NextYear delete the record and
 * the bandit and set _isDelete.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

public class QW_YunBIao : Quest
{
    /// <summary>
    /// The mission record; Check, ReceiveMsg and NextYear read its f_name before replacing it with
    /// a fresh lookup.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set once the record is removed here, or found missing or deleted by isValid; exposed through
    /// isDelete.
    /// </summary>
    private bool _isDelete;

    public bool isValid
    {
        get
        {
            // This getter has a side effect: a null or deleted record flips _isDelete to true, not
            // just returning false.
            if (_renwu == null || _renwu.IsDeleted)
            {
                _isDelete = true;
                return false;
            }
            return _renwu.f_valid;
        }
    }

    public bool isDelete
    {
        get
        {
            return _isDelete;
        }
    }

    /// <summary>
    /// Fills dialogue variables by the NPC's role. The initiator (f_faqijuese) gets role 0, the NPC
    /// named in f_strparam1 (the bandit made in Create) role 1, and the target role 2. A matching
    /// NPC that meets none of its branch's conditions leaves info unchanged.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // Reloads the record by its own name so changes saved elsewhere are seen.
        _renwu = M_RenWu.FindEntity(delegate (M_RenWu entity)
        {
            return entity.f_name.Equals(_renwu.f_name);
        });
        if (npc.f_name.Equals(_renwu.f_faqijuese))
        {
            // 任务发起人
            var m = M_Npc.FindEntity(delegate (M_Npc entity) { return entity.f_name.Equals(_renwu.f_missiontarget); });
            var area = M_Area.FindEntity(delegate (M_Area entity) { return entity.f_name.Equals(m.f_area); });
            // Builds the target text as area didian plus area Chinese name, then the target's
            // surname and given name.
            info.variables["weituo_target"] = area.f_didian.ToString() + area.f_chnname + "的" + m.f_xing + m.f_ming;
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 0;
            info.conversation = "YunBiao";
        }
        else if (npc.f_name.Equals(_renwu.f_strparam1))
        {
            // 任务护送人
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 1;
            info.conversation = "YunBiao";
            if (_renwu.f_step == 2)
            {
                // Two bribe prices at 17% and 85% of the reward; with reward 700 they are 119 and
                // 595 before gold formatting.
                info.variables["weituo_shoumai_cost1"] = Mathf.RoundToInt(_renwu.f_rewardvalue * 0.17f).ToGoldString().NoSpace();
                info.variables["weituo_shoumai_cost2"] = Mathf.RoundToInt(_renwu.f_rewardvalue * 0.85f).ToGoldString().NoSpace();
            }
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // 任务目标人
            if (_renwu.f_step == 3)
            {
                info.variables["mission_step"] = _renwu.f_step;
                info.variables["mission_jueseid"] = 2;
                info.conversation = "YunBiao";
            }
        }
    }
    
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        var difficulty = questInfo.intParam;
        Vector2Int gongli = Vector2Int.zero;
        int reward = 0;
        // intParam picks a strength band and gold reward for difficulties 0 to 4; any other value
        // keeps band (0,0) and reward 0.
        switch (difficulty)
        {
            case 0:
                gongli.x = 0;
                gongli.y = 1500;
                reward = 300;
                break;
            case 1:
                gongli.x = 3000;
                gongli.y = 5000;
                reward = 700;
                break;
            case 2:
                gongli.x = 7000;
                gongli.y = 10000;
                reward = 1250;
                break;
            case 3:
                gongli.x = 12000;
                gongli.y = 18000;
                reward = 2500;
                break;
            case 4:
                gongli.x = 30000;
                gongli.y = 36000;
                reward = 5000;
                break;
        }
        
        // Inclusive band match; difficulty 2 accepts f_gongli from 7000 through 10000.
        var list0 = M_NpcGongLi.FindEntities(delegate (M_NpcGongLi entity)
        {
            return entity.f_gongli.CompareTo(gongli.x) >= 0 
                && entity.f_gongli.CompareTo(gongli.y) <= 0;
        });
        // The int Random.Range excludes its upper bound, so the index stays within the list.
        int index = UnityEngine.Random.Range(0, list0.Count);
        // The spawned bandit is a red quest NPC with no area and a fixed name, so it is not picked
        // as an ordinary target below.
        var escapeNpc = list0[index].createNPC();
        escapeNpc.f_isescape = false;
        escapeNpc.f_isteammate = false;
        escapeNpc.f_isjiaotou = false;
        escapeNpc.f_type = JueSeType.任务NPC红;
        escapeNpc.f_xing = "山";
        escapeNpc.f_ming = "贼";
        escapeNpc.f_area = "";

        // Areas rejected as destinations: two named places, locked areas, and areas without a
        // default NPC.
        var exclude = M_Area.FindEntities(delegate (M_Area entity) 
        {
            return entity.f_didian.Equals(DiDian.姑苏) 
                || entity.f_didian.Equals(DiDian.牛家村)
                || entity.f_islock
                || string.IsNullOrEmpty(entity.f_defaultnpc);
        });
        List<string> temparea = new List<string>();
        foreach (var eitem in exclude) temparea.Add(eitem.f_name);
        // Target candidates are ordinary, non-teammate, non-escaped NPCs whose area is set and not
        // rejected.
        var list = M_Npc.FindEntities(delegate (M_Npc entity) 
        {
            return !entity.f_isteammate
                && !entity.f_isescape
                && entity.f_type.Equals(JueSeType.普通)
                && !string.IsNullOrEmpty(entity.f_area)
                && !temparea.Contains(entity.f_area);
        });
        index = UnityEngine.Random.Range(0, list.Count);
        var target = list[index];
        var area = M_Area.FindEntity(delegate (M_Area entity) { return entity.f_name.Equals(target.f_area); });

        var zj = M_ZhuJue.GetEntity(0);
        // The deposit is 15% of the reward, capped at the player's current gold; reward 700 with
        // 1000 gold gives 105, with 60 gold gives 60.
        int yajin = Mathf.RoundToInt(Mathf.Min(reward* 0.15f, zj.f_gold));

        // f_strparam1 keeps the bandit's name, f_intparam1 the deposit and f_intparam2 the
        // difficulty for the later reward tier.
        var renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.委托任务;
        renwu.f_questtype = QuestType.运镖;
        renwu.f_renwuname = "运镖任务";
        renwu.f_qixian = 1;
        renwu.f_detail = "将货物从<color=#A0373A>长风镖局</color>送至位于<color=#A0373A>" + area.f_didian.ToString() + area.f_chnname + "</color>的<color=#A0373A>" + target.f_xing + target.f_ming + "</color>的手上。（在<color=#A0373A>长风镖局百里行烈</color>处开始任务）";
        renwu.f_reward = reward.ToGoldString().NoSpace();
        renwu.f_missiontarget = target.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.金币;
        renwu.f_rewardvalue = reward;
        renwu.f_step = 1;
        renwu.f_strparam1 = escapeNpc.f_name;
        renwu.f_intparam1 = yajin;
        renwu.f_intparam2 = difficulty;
        DB.Save();
        
        info.variables["weituo_target"] = area.f_didian.ToString() + area.f_chnname + "的" + target.f_xing + target.f_ming;
        info.variables["weituo_yajin"] = yajin.ToGoldString().NoSpace();
        info.variables["mission_step"] = 1;

        // Binds the new record so the following calls on this object work without Init.
        _renwu = renwu;
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    /// <summary>
    /// Binds an existing record directly, with no lookup.
    /// </summary>
    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Dispatches on the dialogue or battle message text. It first reloads the record, the player
    /// (entity 0), the target and the bandit.
    /// </summary>
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(delegate (M_RenWu entity)
        {
            return entity.f_name.Equals(_renwu.f_name);
        });
        var zj = M_ZhuJue.GetEntity(0);
        var target = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals(_renwu.f_missiontarget);
        });
        var escapeNpc = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals(_renwu.f_strparam1);
        });
        if (msg.message.Equals("放弃运镖"))
        {
            // 放弃任务
            target.f_type = JueSeType.普通;
            escapeNpc.Delete(true);
            _renwu.Delete();
            DB.Save();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
        else if(msg.message.Equals("运镖押金"))
        {
            // 任务护送人 缴纳押金
            int yajin = _renwu.f_intparam1;
            zj.f_gold = zj.f_gold - yajin;
            DB.Save();
            Top.UpdateTop();
            GameResult.Begin();
            GameResult.Append("缴纳 " + yajin.ToGoldString() + " 押金", ResultType.NORMAL);
        }
        else if (msg.message.Equals("开始运镖"))
        {
            // 任务护送人 开始任务
            zj.f_xingdongli--;
            _renwu.f_step = 2;
            target.f_type = JueSeType.任务NPC橙;
            Top.UpdateTop();
            GamePage.Back();
            var area0 = M_Area.FindEntity((M_Area entity) => { return entity.f_name.Equals(target.f_area); });
            JiangHuPage.Yunbiao(area0.f_didian);
            DS.setEvent(DS_Event.yunbiao);
        }
        else if (msg.message.Equals("运镖遇劫"))
        {
            // 途中遭劫
            GameDialogue.QuestNPCStart(escapeNpc);
        }
        else if (msg.message.Equals("运镖战斗"))
        {
            // The battle result comes back as the 运镖战斗2 message with boolParam set to the outcome.
            GameBattle.Quest_3v3(msg.npc, "运镖战斗2");
        }
        else if (msg.message.Equals("运镖战斗2"))
        {
            // The bandit is marked escaped whatever the outcome.
            escapeNpc.f_isescape = true;
            if (msg.boolParam)
            {
                // 胜利
                _renwu.f_step = 3;
                JiangHuPage.YunbiaoContinue();
            }
            else
            {
                // 失败
                _renwu.f_step = 4;
                info.conversation = "YunBiao";
                info.variables["mission_step"] = _renwu.f_step;
                info.variables["mission_jueseid"] = 1;
                GameDialogue.StartConversation(msg.npc, info);
                JiangHuPage.YunbiaoFail();
            }
            DB.Save();
        }
        else if (msg.message.Equals("运镖成功"))
        {
            // 任务目标人 收到货物
            target.f_type = JueSeType.普通;
            _renwu.f_step = 5;
            _renwu.f_detail = "已成功交付货物，返回<color=#A0373A>长风镖局</color>向<color=#A0373A>百里行烈</color>汇报任务，领取奖励。";
            info.variables["mission_step"] = _renwu.f_step;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }else if (msg.message.Equals("运镖小贿"))
        {
            // 小贿
            GameResult.Begin();
            // The small bribe costs 17% of the reward, capped by the player's gold.
            int cost = Mathf.Min(Mathf.RoundToInt(_renwu.f_rewardvalue * 0.17f), zj.f_gold);
            zj.f_gold -= cost;
            GameResult.Append("失去了 " + cost.ToGoldString(), ResultType.BAD);
            float random = UnityEngine.Random.Range(0f, 1f);
            // Success chance is cost over 85% of the reward; reward 700 with enough gold gives
            // 119/595 = 0.2.
            float rate = cost / (_renwu.f_rewardvalue * 0.85f);
            if (random < rate)
            {
                // Success clears the robbery, the same as winning the battle.
                _renwu.f_step = 3;
                info.variables["weituo_shoumai_issuccessed"] = true;
                info.variables["mission_step"] = 3;
            }
            else
            {
                info.variables["weituo_shoumai_issuccessed"] = false;
            }
            DB.Save();
            Top.UpdateTop();
            DS.setCost(DS_Cost.收买, cost);
        }
        else if (msg.message.Equals("运镖大贿"))
        {
            // 大贿
            GameResult.Begin();
            // The large bribe costs 85% of the reward, capped by the player's gold.
            int cost = Mathf.Min(Mathf.RoundToInt(_renwu.f_rewardvalue * 0.85f), zj.f_gold);
            zj.f_gold -= cost;
            GameResult.Append("失去了 " + cost.ToGoldString(), ResultType.BAD);
            float random = UnityEngine.Random.Range(0f, 1f);
            // With full payment the rate is about 1, so it nearly always succeeds; paying only 300
            // of 595 gives about 0.5.
            float rate = cost / (_renwu.f_rewardvalue * 0.85f);
            if (random < rate)
            {
                _renwu.f_step = 3;
                info.variables["weituo_shoumai_issuccessed"] = true;
                info.variables["mission_step"] = 3;
            }
            else
            {
                info.variables["weituo_shoumai_issuccessed"] = false;
            }
            DB.Save();
            Top.UpdateTop();
            DS.setCost(DS_Cost.收买, cost);
        }
        else if (msg.message.Equals("运镖失败"))
        {
            // 任务目标人 未收到货物
            target.f_type = JueSeType.普通;
            escapeNpc.Delete(true);
            _renwu.Delete();
            DB.Save();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("继续运镖"))
        {
            JiangHuPage.YunbiaoContinue();
        }
        else if (msg.message.Equals("运镖奖励"))
        {
            // 任务发起人 给任务奖励
            GameResult.Begin();
            // The deposit is refunded before the reward items and gold.
            zj.f_gold += _renwu.f_intparam1;
            GameResult.Append("返还了押金 " + _renwu.f_intparam1.ToGoldString(), ResultType.GOOD);

            int temp = UnityEngine.Random.Range(0, 100);
            // Random.Range(0, 100) returns 0 to 99, so this branch always runs.
            if (temp < 100)
            {
                int chance = UnityEngine.Random.Range(0, 100);
                ItemRare rare0 = ItemRare.一阶;
                // Values 0 to 65 (66 of 100) give the tier matching the difficulty (difficulty 2
                // gives the third tier). The rest give one tier lower, with difficulty 0 staying
                // at the first tier.
                if (chance < 66)
                {
                    switch (_renwu.f_intparam2)
                    {
                        case 0:
                            rare0 = ItemRare.一阶;
                            break;
                        case 1:
                            rare0 = ItemRare.二阶;
                            break;
                        case 2:
                            rare0 = ItemRare.三阶;
                            break;
                        case 3:
                            rare0 = ItemRare.四阶;
                            break;
                        case 4:
                            rare0 = ItemRare.五阶;
                            break;
                    }
                }
                else
                {
                    switch (_renwu.f_intparam2)
                    {
                        case 0:
                            rare0 = ItemRare.一阶;
                            break;
                        case 1:
                            rare0 = ItemRare.一阶;
                            break;
                        case 2:
                            rare0 = ItemRare.二阶;
                            break;
                        case 3:
                            rare0 = ItemRare.三阶;
                            break;
                        case 4:
                            rare0 = ItemRare.四阶;
                            break;
                    }
                }
                // Candidate shop rows have the chosen rarity, one of six culture or consumable
                // item types, and f_chuxianjilv of at least 1.
                var list0 = M_Shop.FindEntities(delegate (M_Shop entity) { return entity.f_rare.Equals(rare0) && (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类)) && entity.f_chuxianjilv >= 1; });
                var shopitem = list0[UnityEngine.Random.Range(0, list0.Count)];
                var item = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                // The quantity is 1 or 2 because the upper bound is exclusive.
                int qty = UnityEngine.Random.Range(1, 3);
                item.AddToXingNang("ZhuJue", qty);
                GameResult.Append("获得了「" + item.f_chnname + "」×" + qty, ResultType.GOOD);
            }
            zj.f_gold += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue.ToGoldString(), ResultType.GOOD);
            var jigou = M_JiGou.GetEntity(0);
            // Each completed run adds one to the bureau's experience.
            jigou.f_biaojuexp++;

            escapeNpc.Delete(true);
            _renwu.Delete();

            // Every unfinished goal of this type gains one progress point.
            var list1 = M_MuBiao.FindEntities(delegate (M_MuBiao entity) 
            {
                return entity.f_type.Equals(MuBiaoType.长风镖局)
                    && !entity.f_isfinish;
            });
            foreach (var entity in list1)
            {
                entity.f_value++;
                // Only the current goal updates its claimable flag, which is set when progress
                // reaches f_qty.
                if (entity.f_iscurrent)
                {
                    if (entity.f_value.CompareTo(entity.f_qty) >= 0)
                    {
                        entity.f_canget = true;
                    }
                    else
                    {
                        entity.f_canget = false;
                    }
                }
            }

            // The save runs after the deletions and gold changes, so it stores all of them
            // together.
            DB.Save();
            Top.UpdateTop();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
    }

    /// <summary>
    /// Drops the mission at the year change, restoring the target and deleting the bandit and the
    /// record. It calls no DB.Save here and always returns false.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(delegate (M_RenWu entity)
        {
            return entity.f_name.Equals(_renwu.f_name);
        });
        var zj = M_ZhuJue.GetEntity(0);
        var target = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals(_renwu.f_missiontarget);
        });
        var escapeNpc = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals(_renwu.f_strparam1);
        });
        target.f_type = JueSeType.普通;
        escapeNpc.Delete(true);
        _renwu.Delete();
        _isDelete = true;
        GameMiddle.JiYaoAlert();
        return false;
    }
}
