/*
 * Runs a capture commission. Create rolls a random red quest NPC, hides it in a random area, and
 * stores an M_RenWu record along with a bribe item. Check fills dialogue variables when the player
 * talks to the issuer or to the target. ReceiveMsg advances or ends the quest from dialogue and
 * battle messages. The record's f_step carries progress: 1 after creation, 2 or 3 after the fight,
 * and 4 once the target is captured. Check, ReceiveMsg and NextYear re-read the record by the name
 * held in _renwu, so Create or Init must run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class QW_ZhuaBu : Quest
{
    /// <summary>
    /// Cached quest record. Before each use it is re-fetched by its f_name, so between calls only
    /// this instance's name is relied on.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set to true once the quest has ended or its record has vanished; nothing here sets it back.
    /// </summary>
    private bool _isDelete;
    public bool isValid
    {
        get 
        {
            // A missing or deleted record also marks the quest for deletion; otherwise validity
            // follows the record's own f_valid flag.
            if(_renwu == null || _renwu.IsDeleted)
            {
                _isDelete = true;
                return false;
            }
            return _renwu.f_valid;
        }
    }
    
    public bool isDelete
    {
        get { return _isDelete; }
    }

    public void Check(M_Npc npc,QuestDialogueInfo info)
    {
        // The predicate reads the name from the current _renwu before the field is replaced, so
        // Init or Create must already have set it.
        _renwu = M_RenWu.FindEntity(x => x.f_name.Equals(_renwu.f_name));
        
        // Talking to the issuing NPC: the dialogue gets the step and the target's hiding place,
        // and mission_jueseid is set to 0 in this branch.
        if(npc.f_name.Equals(_renwu.f_faqijuese))
        {
            M_Npc targetNPC = M_Npc.FindEntity(n => n.f_name.Equals(_renwu.f_missiontarget));
            M_Area targetArea = M_Area.FindEntity(x=>x.f_name.Equals(targetNPC.f_area));
            
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 0;

            info.variables["weituo_target"] = $"{targetArea.f_didian}{targetArea.f_chnname}的{targetNPC.f_xing}{targetNPC.f_ming}";
            info.conversation = "LiuShanMen";
            
            return;
        }

        // Talking to the target: mission_jueseid is set to 1, and the bribe item named in
        // f_strparam2 by Create is shown.
        if(npc.f_name.Equals(_renwu.f_missiontarget))
        {
            M_GItem targetItem = M_GItem.FindEntity(x => x.f_name.Equals(_renwu.f_strparam2));
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 1;
            
            // The item name is wrapped in em tags numbered by the rarity's underlying value plus
            // one; for example, value 2 gives [em3]name[/em3].
            info.variables["weituo_shoumai_cost1"] = $"[em{(int)targetItem.f_rare + 1}]{targetItem.f_chnname}[/em{(int)targetItem.f_rare + 1}]";
            info.conversation = "LiuShanMen";
        }
    }
    
    public void Create(QuestInfo questInfo,QuestDialogueInfo info)
    {        
        // questInfo.intParam picks one of five tiers, which set the target's strength range, the
        // gold reward and the bribe item's rarity. A value outside 0 to 4 keeps the range at 0..0,
        // gold at 0 and rarity at 一阶.
        int gonglilevel = questInfo.intParam;
        Vector2Int gongli = Vector2Int.zero;
        int gold = 0;
        ItemRare shoumaiRare = ItemRare.一阶;
        switch(gonglilevel)
        {
            case 0:
                gongli.x = 500;
                gongli.y = 2000;
                gold = 300;
                shoumaiRare = ItemRare.一阶;
                break;
            
            case 1:
                gongli.x = 3500;
                gongli.y = 6000;
                gold = 700;
                shoumaiRare = ItemRare.二阶;
                break;
            
            case 2:
                gongli.x = 8000;
                gongli.y = 12000;
                gold = 1250;
                shoumaiRare = ItemRare.三阶;
                break;

            case 3:
                gongli.x = 15000;
                gongli.y = 20000;
                gold = 2500;
                shoumaiRare = ItemRare.四阶;
                break;

            case 4:
                gongli.x = 30000;
                gongli.y = 45000;
                gold = 5000;
                shoumaiRare = ItemRare.五阶;
                break;
        }

        // The range is inclusive: tier 1 accepts any f_gongli from 3500 through 6000. Integer
        // Random.Range excludes its upper bound, so each pick from a list below needs that list to
        // be non-empty.
        List<M_NpcGongLi> cands = M_NpcGongLi.FindEntities(x => x.f_gongli.CompareTo(gongli.x) >= 0 && x.f_gongli.CompareTo(gongli.y) <= 0);
        int index = UnityEngine.Random.Range(0,cands.Count);
        
        M_Npc targetNPC = cands[index].createNPC();
        // The generated NPC is cleared of the teammate, escaped and jiaotou flags and given the
        // red quest-NPC type.
        targetNPC.f_isteammate = false;
        targetNPC.f_isescape = false;
        targetNPC.f_isjiaotou = false;
        targetNPC.f_type = JueSeType.任务NPC红;
 
        List<M_Xing> cands1 = M_Xing.FindEntities(x => !string.IsNullOrEmpty(x.f_name));
        index = UnityEngine.Random.Range(0,cands1.Count);
        targetNPC.f_xing = cands1[index].f_name;
        
        // Given names are filtered by the sex that createNPC produced, so the name can only be
        // drawn after the NPC exists.
        List<M_Ming> cand2 = M_Ming.FindEntities(x => x.f_sex.Equals(targetNPC.f_sex));
        index = UnityEngine.Random.Range(0,cand2.Count);
        targetNPC.f_ming = cand2[index].f_name;
        
        // Only unlocked areas outside 洛阳 and 牛家村 that have no default NPC can hide the target.
        List<M_Area> cands3 = M_Area.FindEntities(x => x.f_islock == false &&
                                                       x.f_didian.Equals(DiDian.洛阳) == false &&
                                                       x.f_didian.Equals(DiDian.牛家村) == false &&
                                                       string.IsNullOrEmpty(x.f_defaultnpc));
        index = UnityEngine.Random.Range(0,cands3.Count);
        M_Area targetArea = cands3[index];
        targetNPC.f_area = targetArea.f_name;

        // Bribe items come from art, tea and wine shop goods of the tier's rarity, first limited
        // to those with f_chuxianjilv below 1. If fewer than three qualify, the pool widens to
        // every rarity-matched good of those types.
        List<M_Shop> shops = M_Shop.FindEntities(x => x.f_rare.Equals(shoumaiRare) && 
                                                      (x.f_type.Equals(ItemType.琴谱) || 
                                                        x.f_type.Equals(ItemType.棋谱) || 
                                                        x.f_type.Equals(ItemType.书法) || 
                                                        x.f_type.Equals(ItemType.绘画) ||
                                                        x.f_type.Equals(ItemType.茶类) ||
                                                        x.f_type.Equals(ItemType.酒类)) && 
                                                        x.f_chuxianjilv < 1);
        if (shops.Count < 3)
        {
            shops = M_Shop.FindEntities(x => x.f_rare.Equals(shoumaiRare) && 
                                                      (x.f_type.Equals(ItemType.琴谱) || 
                                                       x.f_type.Equals(ItemType.棋谱) || 
                                                       x.f_type.Equals(ItemType.书法) || 
                                                       x.f_type.Equals(ItemType.绘画) ||
                                                       x.f_type.Equals(ItemType.茶类) ||
                                                       x.f_type.Equals(ItemType.酒类)));
        }  
        M_Shop shopitem = shops[UnityEngine.Random.Range(0, shops.Count)];
        M_GItem targetItem = M_GItem.FindEntity(x => x.f_name.Equals(shopitem.f_daojuname));

        M_RenWu renWu = M_RenWu.NewEntity();
        // A fresh id names the record; Check, ReceiveMsg and NextYear later find it by this name.
        renWu.f_name = ID.create().ToString();
        renWu.f_missiontype = MissionType.委托任务;
        renWu.f_questtype = QuestType.抓捕;
        renWu.f_renwuname = "抓捕任务";
        renWu.f_qixian = 1;
        renWu.f_detail = $"前往抓捕藏匿于<color=#A0373A>{targetArea.f_didian}{targetArea.f_chnname}</color>的<color=#A0373A>{targetNPC.f_xing}{targetNPC.f_ming}</color>。";
        renWu.f_reward = gold.ToGoldString().NoSpace();
        renWu.f_missiontarget = targetNPC.f_name;
        renWu.f_faqijuese = questInfo.npc.f_name;
        renWu.f_isfinish = false;
        renWu.f_valid = true;
        renWu.f_rewardtype = RewardType.金币;
        renWu.f_rewardvalue = gold;
        // Step 1 means accepted but not yet fought. f_intparam2 keeps the tier so the reward roll
        // in ReceiveMsg can match it.
        renWu.f_step = 1;
        renWu.f_intparam2 = gonglilevel;
        renWu.f_strparam2 = shopitem.f_daojuname;
        // The save happens before the dialogue variables are set, before _renwu points at the
        // record, and before f_isnew is set.
        DB.Save();

        info.variables["weituo_target"] = $"{targetArea.f_didian}{targetArea.f_chnname}的{targetNPC.f_xing}{targetNPC.f_ming}";   
        info.variables["weituo_shoumai_cost1"] = $"[em{(int)targetItem.f_rare + 1}]{targetItem.f_chnname}[/em{(int)targetItem.f_rare + 1}]";   
        info.variables["mission_step"] = 1;
 
        _renwu = renWu;
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }   
    
    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }   
    
    public void ReceiveMsg(QuestMsg msg,QuestDialogueInfo info)
    {
        // Re-read by name. The target NPC is looked up here, before the message is matched.
        _renwu = M_RenWu.FindEntity(x => x.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc target = M_Npc.FindEntity(n => n.f_name.Equals(_renwu.f_missiontarget));

        // Abandoning removes the target and the record at once, with no reward, and returns the
        // dialogue to step 0.
        if (msg.message.Equals("放弃抓捕"))
        {
            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            _isDelete = true;

            info.variables["mission_step"] = 0; 
            GameMiddle.JiYaoAlert();
            return;
        }
        
        if (msg.message.Equals("抓捕开始"))
        {
            // This only starts the 3v1 fight; its outcome comes back later as the "抓捕战斗" message,
            // with boolParam carrying the result.
            GameBattle.Quest_3v1(msg.npc, "抓捕战斗");
            return;
        }
        
        if (msg.message.Equals("抓捕战斗"))
        {
            // Each fight costs one f_xingdongli, win or lose. A win sets step 2, a loss sets step
            // 3, and the conversation resumes at that step.
            zhujue.f_xingdongli--;
            
            if (msg.boolParam == true)
            {
                _renwu.f_step = 2;
            }
            else
            {
                _renwu.f_step = 3;
            }
            DB.Save();
            Top.UpdateTop();

            info.conversation = "LiuShanMen";
            info.variables["mission_step"] = _renwu.f_step; 
            info.variables["mission_jueseid"] = 1; 
            
            GameDialogue.StartConversation(msg.npc, info);
            DS.setEvent(DS_Event.xuanshang);
            return;
        }
        
        if (msg.message.Equals("抓捕成功"))
        {
            // Capture marks the target as escaped, while the record stays at step 4 until the
            // "抓捕奖励" message arrives.
            target.f_isescape = true;
            _renwu.f_step = 4;
            
            _renwu.f_detail = "已成功抓捕目标，返回<color=#A0373A>六扇门</color>向<color=#A0373A>孙白发</color>汇报任务，领取奖励。";            
            info.variables["mission_step"] = _renwu.f_step; 
            
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
            return;
        }
        
        if (msg.message.Equals("抓捕受贿"))
        {
            GameResult.Begin();

            // Takes the bribe. An existing stack of the item in the "ZhuJue" bag gains one;
            // otherwise a new stack of one is created from the item's type and rarity.
            M_XingNang xingNang = M_XingNang.FindEntity(x =>
                x.f_juesename.Equals("ZhuJue") && x.f_daojuname.Equals(_renwu.f_strparam2));
            M_GItem item = M_GItem.FindEntity(x => x.f_name.Equals(_renwu.f_strparam2));

            if (xingNang == null)
            {
                xingNang = M_XingNang.NewEntity();
                xingNang.f_name = ID.create().ToString();

                xingNang.f_type = item.f_type;
                xingNang.f_juesename = "ZhuJue";
                xingNang.f_daojuname = item.f_name;
                xingNang.f_rare = item.f_rare;
                xingNang.f_qty = 1;
                xingNang.f_isnew = true;
            }
            else
            {
                xingNang.f_qty += 1;
            }
            
            GameResult.Append($"获得了「{item.f_chnname}」", ResultType.GOOD);
            // Accepting the bribe ends the quest the same way a failure does, with no gold paid.
            target.f_isescape = true;
            target.Delete(true);
            _renwu.Delete();
            
            DB.Save();
            Top.UpdateTop();
            
            _isDelete = true;

            info.variables["mission_step"] = 0; 
            GameMiddle.JiYaoAlert();

            return;
        }
        
        if (msg.message.Equals("抓捕失败"))
        {
            // Failure deletes the target and the record without any reward.
            target.f_isescape = true;
            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            _isDelete = true;

            info.variables["mission_step"] = 0; 
            GameMiddle.JiYaoAlert();
            
            return;
        } 
        
        if (msg.message.Equals("抓捕奖励"))
        {
            GameResult.Begin();

            // Gold comes from the f_rewardvalue set in Create; for example, tier 2 pays 1250.
            zhujue.f_gold += _renwu.f_rewardvalue;            
            GameResult.Append($"获得了 {_renwu.f_rewardvalue.ToGoldString()}", ResultType.GOOD);

            if (UnityEngine.Random.Range(0, 100) < 100)
            {
                // A roll below 66 (66 of the 100 values) keeps the tier's rarity; otherwise the
                // rarity is one lower, with tier 0 staying at 一阶. Tier 2 therefore gives 三阶 or 二阶.
                int rarnd = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;

                if (rarnd < 66)
                {
                    switch (_renwu.f_intparam2)
                    {
                        case 0:
                            rare = ItemRare.一阶;
                            break;
                        case 1:
                            rare = ItemRare.二阶;
                            break;
                        case 2:
                            rare = ItemRare.三阶;
                            break;
                        case 3:
                            rare = ItemRare.四阶;
                            break;
                        case 4:
                            rare = ItemRare.五阶;
                            break;
                    }
                }
                else
                {
                    switch (_renwu.f_intparam2)
                    {
                        case 0:
                            rare = ItemRare.一阶;
                            break;
                        case 1:
                            rare = ItemRare.一阶;
                            break;
                        case 2:
                            rare = ItemRare.二阶;
                            break;
                        case 3:
                            rare = ItemRare.三阶;
                            break;
                        case 4:
                            rare = ItemRare.四阶;
                            break;
                    }
                }

                // This pool takes the goods with f_chuxianjilv of 1 or more, the opposite of
                // Create's first bribe filter, and it must not be empty.
                List<M_Shop> shops = M_Shop.FindEntities(x => x.f_rare.Equals(rare) && 
                                                              (x.f_type.Equals(ItemType.琴谱) ||
                                                               x.f_type.Equals(ItemType.棋谱) ||
                                                               x.f_type.Equals(ItemType.书法) || 
                                                               x.f_type.Equals(ItemType.绘画) ||
                                                               x.f_type.Equals(ItemType.茶类) ||
                                                               x.f_type.Equals(ItemType.酒类)) &&
                                                               x.f_chuxianjilv >= 1f);
                
                M_Shop shopitem = shops[UnityEngine.Random.Range(0, shops.Count)];
                M_GItem item = M_GItem.FindEntity(x => x.f_name.Equals(shopitem.f_daojuname));
                // Integer Random.Range(1, 3) yields 1 or 2 copies.
                int qty = UnityEngine.Random.Range(1, 3);
                item.AddToXingNang("ZhuJue", qty);
                
                GameResult.Append($"获得了「{item.f_chnname}」×{qty}", ResultType.GOOD);
            }

            zhujue.f_xiayi += 10; 
            // Capped at 100: 95 plus 10 ends at 100, although the result text still reports +10.
            if(zhujue.f_xiayi > 100)
            {
                zhujue.f_xiayi = 100;
            }
            GameResult.Append($"侠义值 +10", ResultType.GOOD);

            // 提升六扇门经验
            M_JiGou.GetEntity(0).f_liushanmenexp++;
            
            target.Delete(true);
            _renwu.Delete();
            
            // 刷新目标
            List<M_MuBiao> muBiaos = M_MuBiao.FindEntities(x => x.f_type.Equals(MuBiaoType.六扇门) && x.f_isfinish == false);
            // Every unfinished 六扇门 goal counts this completion, but only the current goal
            // recomputes f_canget; for example, f_value going from 4 to 5 with f_qty 5 sets it to
            // true.
            foreach(M_MuBiao muBiao in muBiaos)
            {
                muBiao.f_value++;
                
                if(muBiao.f_iscurrent)
                {
                    if(muBiao.f_value.CompareTo(muBiao.f_qty) >= 0)
                    {
                        muBiao.f_canget = true;
                    }
                    else
                    {
                        muBiao.f_canget = false;
                    }
                }   
            }

            // One save commits the gold, items, f_xiayi, exp, goal progress and deletions
            // together.
            DB.Save();
            
            Top.UpdateTop();
            
            _isDelete = true;

            info.variables["mission_step"] = 0; 
            GameMiddle.JiYaoAlert();

            return;
        }
    }
    
    public bool NextYear()
    {
        // At year end a live capture quest expires: the target is marked escaped and deleted along
        // with the record, and false is returned.
        _renwu = M_RenWu.FindEntity(x => x.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc target = M_Npc.FindEntity(n => n.f_name.Equals(_renwu.f_missiontarget));
        
        target.f_isescape = true;
        target.Delete(true);
        _renwu.Delete();
        _isDelete = true;
        
        GameMiddle.JiYaoAlert();
        
        return false;
    }
}
