/*
 * Runs an assassination commission as a quest. Create turns a tier number from QuestInfo.intParam
 * into a power range, a gold reward and an item rarity, spawns a target NPC in a random area,
 * picks a bribe item, and saves the quest record. Check fills dialogue variables for the ShaShou
 * conversation depending on whether the player talks to the issuer or the target. ReceiveMsg moves
 * f_step through the battle, bribe, failure and reward outcomes, deleting the target and record
 * when the job ends, and NextYear ends it at the year's turn. After Create or Init, each method
 * reloads _renwu by its f_name first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QW_XingCi : Quest
{
    private M_RenWu _renwu;

    private bool _isDelete = false;

    /// <summary>
    /// Reading isValid marks the quest deleted when its record is missing or deleted, even if no
    /// message ended it.
    /// </summary>
    public bool isValid
    {
        get
        {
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

    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        // The issuer gets mission_jueseid 0 and the target's location text; the target NPC gets 1
        // and the bribe item's text. Any other NPC leaves info untouched.
        if (npc.f_name.Equals(_renwu.f_faqijuese))
        {
            M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
            M_Area area = M_Area.FindEntity(entity => entity.f_name.Equals(target.f_area));
            info.variables["weituo_target"] = area.f_didian.ToString() + area.f_chnname + "的" + target.f_xing + target.f_ming;

            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 0;
            info.conversation = "ShaShou";
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            M_GItem wupin = M_GItem.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam2));

            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 1;
            // The item's rarity as an integer plus one wraps its name, so a rarity value of 0
            // gives [em1]name[/em1].
            info.variables["weituo_shoumai_cost1"] = "[em" + ((int)wupin.f_rare + 1) + "]" + wupin.f_chnname + "[/em" + ((int)wupin.f_rare + 1) + "]";
            info.conversation = "ShaShou";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        // Tiers 0 to 4 set the target's power range, the gold reward and the bribe item's rarity;
        // any other value leaves the range 0 to 0, gold 0 and rarity 一阶.
        int shashoulv = questInfo.intParam;
        Vector2Int gongli = Vector2Int.zero;
        int gold = 0;
        ItemRare shoumaiRare = ItemRare.一阶;
        switch (shashoulv)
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
        // 生成NPC
        List<M_NpcGongLi> list = M_NpcGongLi.FindEntities(entity => entity.f_gongli.CompareTo(gongli.x) >= 0 && entity.f_gongli.CompareTo(gongli.y) <= 0);
        // The power filter includes both ends, so tier 2 accepts 8000 and 12000. Unity's int
        // Random.Range excludes its upper bound, so index covers the whole list, which needs at
        // least one entry.
        int index = Random.Range(0, list.Count);
        M_Npc target = list[index].createNPC();
        target.f_isteammate = false;
        target.f_isescape = false;
        target.f_isjiaotou = false;
        target.f_type = JueSeType.任务NPC红;

        // 分配姓名
        List<M_Xing> listXing = M_Xing.FindEntities(entity => !string.IsNullOrEmpty(entity.f_name));
        index = Random.Range(0, listXing.Count);
        target.f_xing = listXing[index].f_name;

        // The given name is drawn only from names whose f_sex equals the target's.
        List<M_Ming> listMing = M_Ming.FindEntities(entity => entity.f_sex.Equals(target.f_sex));
        index = Random.Range(0, listMing.Count);
        target.f_ming = listMing[index].f_name;

        // 分配一个地方
        List<M_Area> listArea = M_Area.FindEntities(entity => !entity.f_islock && !entity.f_didian.Equals(DiDian.大理) && !entity.f_didian.Equals(DiDian.牛家村) && string.IsNullOrEmpty(entity.f_defaultnpc));
        // Candidate areas are unlocked, outside 大理 and 牛家村, and have no f_defaultnpc.
        index = Random.Range(0, listArea.Count);
        M_Area targetArea = listArea[index];
        target.f_area = targetArea.f_name;

        List<M_Shop> listShop = M_Shop.FindEntities(entity =>
                entity.f_rare.Equals(shoumaiRare) &&
                (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱)
                || entity.f_type.Equals(ItemType.书法)
                || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类)
                || entity.f_type.Equals(ItemType.酒类)) && entity.f_chuxianjilv < 1.0f);

        // Items with f_chuxianjilv below 1.0 are preferred; with fewer than 3 of them the pool
        // widens to every item of the tier's rarity and the six listed types.
        if(listShop.Count < 3)
        {
            listShop = M_Shop.FindEntities(entity =>
                entity.f_rare.Equals(shoumaiRare) &&
                (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱)
                || entity.f_type.Equals(ItemType.书法)
                || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类)
                || entity.f_type.Equals(ItemType.酒类)));
        }

        M_Shop shopitem = listShop[Random.Range(0, listShop.Count)];
        M_GItem wupin = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
        
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.委托任务;
        renwu.f_questtype = QuestType.行刺;

        renwu.f_renwuname = "刺杀任务";
        // A one-year limit; NextYear ends the commission whatever the step.
        renwu.f_qixian = 1;
        renwu.f_detail = "前往刺杀位于<color=#A0373A>" + targetArea.f_didian.ToString() + targetArea.f_chnname + "</color>的<color=#A0373A>"
            + target.f_xing + target.f_ming + "</color>。";
        renwu.f_reward = gold.ToGoldString().NoSpace();
        
        renwu.f_missiontarget = target.f_name;
        // The issuer is the host NPC from QuestInfo; Check compares each talking NPC against it
        // and against the target.
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.金币;
        renwu.f_rewardvalue = gold;
        // The tier is kept so the reward branch can choose item rarity from it.
        renwu.f_intparam2 = shashoulv;
        // Check and the bribe branch look the bribe item up again through this name.
        renwu.f_strparam2 = shopitem.f_daojuname;

        renwu.f_step = 1;

        DB.Save();


        // Sets the same target and item texts that Check builds, for the dialogue that opened the
        // quest, at step 1.
        info.variables["weituo_target"] = targetArea.f_didian.ToString() + targetArea.f_chnname + "的" + target.f_xing + target.f_ming;
        info.variables["weituo_shoumai_cost1"] = "[em" + ((int)wupin.f_rare + 1) + "]" + wupin.f_chnname + "[/em" + ((int)wupin.f_rare + 1) + "]";
        info.variables["mission_step"] = 1;
        _renwu = renwu;
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        // Reloads the record and looks up the M_ZhuJue at index 0 and the target before
        // dispatching on the message text.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        if (msg.message.Equals("放弃行刺"))
        {
            // Giving up deletes the target and record and sets mission_step to 0, the value every
            // ending branch writes.
            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("行刺开始"))
        {
            // Starts the fight, passing 行刺战斗, the message name handled by the next branch.
            GameBattle.Quest_3v1(msg.npc, "行刺战斗");
        }
        else if (msg.message.Equals("行刺战斗"))
        {
            // Each fight costs one f_xingdongli. A win (boolParam true) sets step 2 and a loss
            // step 3, and the conversation reopens with mission_jueseid 1, the value Check uses
            // for the target.
            zhujue.f_xingdongli--;
            if(msg.boolParam)
            {
                _renwu.f_step = 2;
            }
            else
            {
                _renwu.f_step = 3;
            }
            DB.Save();
            Top.UpdateTop();
            info.conversation = "ShaShou";
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["mission_jueseid"] = 1;
            GameDialogue.StartConversation(msg.npc, info);
            DS.setEvent(DS_Event.miling);
        }
        else if(msg.message.Equals("行刺成功"))
        {
            // Success keeps the record alive at step 4 and only flags the target as escaped; the
            // reward branch later deletes both.
            target.f_isescape = true;
            _renwu.f_step = 4;
            _renwu.f_detail = "已成功击杀目标，返回<color=#A0373A>追魂阁</color>向<color=#A0373A>薛依楼</color>汇报任务，领取奖励。";
            info.variables["mission_step"] = _renwu.f_step;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if(msg.message.Equals("行刺受贿"))
        {
            GameResult.Begin();
            // The bribe adds one of the stored item to ZhuJue's bag, either as a new entry with
            // quantity 1 or by raising an existing entry by 1, then ends the quest without gold.
            M_XingNang xingnang = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(_renwu.f_strparam2));
            M_GItem wupin = M_GItem.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam2));
            if(xingnang == null)
            {
                M_XingNang newxn = M_XingNang.NewEntity();
                newxn.f_name = ID.create().ToString();
                newxn.f_type = wupin.f_type;
                newxn.f_juesename = "ZhuJue";
                newxn.f_daojuname = wupin.f_name;
                newxn.f_rare = wupin.f_rare;
                newxn.f_qty = 1;
                newxn.f_isnew = true;
            }
            else
            {
                xingnang.f_qty += 1;
            }
            GameResult.Append("获得了「" + wupin.f_chnname + "」", ResultType.GOOD);
            target.f_isescape = true;
            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
        else if(msg.message.Equals("行刺失败"))
        {
            // Failure ends the quest with no reward, deleting the target and the record.
            target.f_isescape = true;
            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("行刺奖励"))
        {
            GameResult.Begin();
            zhujue.f_gold += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue.ToGoldString(), ResultType.GOOD);
            int chanceGold = Random.Range(0, 100);
            if (chanceGold < 100)
            {
                // A roll under 66 gives the tier's own rarity, otherwise one rarity lower, with
                // tier 0 staying at 一阶; for example, tier 3 gives 四阶 or 三阶.
                int chanceItem = Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                if (chanceItem < 66)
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
                // Unlike the bribe pool in Create, this pool takes only items with f_chuxianjilv
                // of at least 1.0, and it needs at least one entry.
                List<M_Shop> listShop = M_Shop.FindEntities(entity =>
                        entity.f_rare.Equals(rare) &&
                        (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱)
                        || entity.f_type.Equals(ItemType.书法)
                        || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类)
                        || entity.f_type.Equals(ItemType.酒类)) && entity.f_chuxianjilv >= 1.0f);

                M_Shop shopitem = listShop[Random.Range(0, listShop.Count)];

                M_GItem wupin = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));

                // Quantity is 1 or 2, since the upper bound is excluded.
                int qty = Random.Range(1, 3);
                wupin.AddToXingNang("ZhuJue", qty);
                GameResult.Append("获得了「" + wupin.f_chnname + "」×" + qty, ResultType.GOOD);
            }

            // The value falls by 10 but stays at -100 or above: -95 becomes -100, not -105.
            zhujue.f_xiayi -= 10;
            if(zhujue.f_xiayi < -100)
            {
                zhujue.f_xiayi = -100;
            }
            GameResult.Append("侠义值 -10", ResultType.BAD);

            // One point of experience per paid commission, on the M_JiGou at index 0.
            M_JiGou jigou = M_JiGou.GetEntity(0);
            jigou.f_zhuihungeexp++;

            target.Delete(true);
            _renwu.Delete();
            // Every unfinished 追魂阁 goal counts this kill, but only the current one recomputes
            // f_canget; with f_qty 5, a value going from 4 to 5 sets it true.
            foreach (M_MuBiao mubiao in M_MuBiao.FindEntities(entity => entity.f_type.Equals(MuBiaoType.追魂阁) && !entity.f_isfinish))
            {
                mubiao.f_value++;
                if (mubiao.f_iscurrent)
                {
                    if (mubiao.f_value >= mubiao.f_qty)
                    {
                        mubiao.f_canget = true;
                    }
                    else
                    {
                        mubiao.f_canget = false;
                    }
                }
            }

            // All changes, including the deletions above, are saved once here before the top bar
            // refresh.
            DB.Save();
            Top.UpdateTop();
            _isDelete = true;
            info.variables["mission_step"] = 0;
            GameMiddle.JiYaoAlert();
        }
        
    }

    public bool NextYear()
    {
        // At the year's turn the commission ends regardless of step: the target is flagged escaped
        // and deleted along with the record. The method returns false in every case.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        target.f_isescape = true;
        target.Delete(true);
        _renwu.Delete();
        _isDelete = true;
        GameMiddle.JiYaoAlert();

        return false;
    }
}
