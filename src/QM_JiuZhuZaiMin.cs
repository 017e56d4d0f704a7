/*
 * Runs a sect quest in which the player gathers a quantity of one material, with progress measured
 * by how much of it the player's bag holds. Create picks the material by the player's age and sect
 * and records a target of 16. ReceiveMsg recounts the bag on gather, craft, buy or sell messages,
 * rewrites the progress text and switches f_step between 1 and 10, while Check also sets step 10
 * and claims a hand-in slot when the issuing NPC is talked to with enough items. The reward
 * message takes the items, pays 40 contribution and may add an item; NextYear and the end message
 * drop the quest.
 */
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;

public class QM_JiuZhuZaiMin : Quest
{
    private M_RenWu _renwu;
    private bool _isDelete = false;
    /// <summary>
    /// Slot number 1 to 6 claimed in Check; the reward branch clears that slot's variables, and the
    /// field stays 0 if Check never claimed a slot.
    /// </summary>
    private int _missionId;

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

    /// <summary>
    /// Only the issuing NPC is handled. It counts the target material in the player's bag (0 when
    /// no row exists); once that reaches f_intparam1, it claims the first free key among mission1
    /// to mission6 and forces step 10, saving only when the step actually changes.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        if (npc.f_name.Equals(_renwu.f_faqijuese))
        {
            // 检查用户拥有的物品
            int qty = 0;

            // Only the first matching bag row is counted.
            List<M_XingNang> db = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"));
            if (db.Count > 0)
            {
                qty = db[0].f_qty;
            }

            if (qty >= _renwu.f_intparam1)
            {
                // 提交任务
                for (int iType = 1; iType <= 6; iType++)
                {
                    if (!info.variables.ContainsKey("mission" + iType))
                    {
                        _missionId = iType;
                        info.variables["mission" + iType] = "门派任务";
                        info.variables["questentrance" + iType] = "MenPaiRenWu";
                        info.variables["mission_step" + iType] = 10;
                        info.variables["mission_param" + iType] = "";
                        break;
                    }
                }

                if (_renwu.f_step != 10)
                {
                    _renwu.f_step = 10;
                    DB.Save();
                }
            }
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        string[] names = { "赤铜", "甘草", "兔皮" };
        int rpos = 0;
        // Material index: under age 20 it is 0, or 1 for Emei members; from 20 up, the exclusive
        // upper bound makes Range(0, 1) give 0 for Shaolin and Range(0, 2) give 0 or 1 for others.
        if (zhujue.f_old < 20)
        {
            if (zhujue.f_menpai == MenPai.峨眉)
            {
                rpos = 1;
            }
        }
        else
        {
            if (zhujue.f_menpai.Equals(MenPai.少林寺))
            {
                rpos = UnityEngine.Random.Range(0, 1);
            }
            else
            {
                rpos = UnityEngine.Random.Range(0, 2);
            }
        }

        string itemName = names[rpos];
        // Fixed target of 16 and reward of 40; qtyOwn only feeds the first progress text, so
        // holding 5 shows (5/16).
        int qty = 16;
        int qtyOwn = 0;
        int rewardvalue = 40;

        M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(itemName));

        List<M_XingNang> db = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(itemName) && entity.f_juesename.Equals("ZhuJue"));
        if (db.Count > 0)
        {
            qtyOwn = db[0].f_qty;
        }

        string detail2 = "";
        string desc = "";

        desc = "库房的[em6]" + item.f_chnname + "[/em6]用完了，你去采集[em6]" + qty + "份" + item.f_chnname + "[/em6]回来吧。";
        detail2 = "库房的<color=#A0373A>" + item.f_chnname + "</color>用完了，你去采集<color=#A0373A>" + qty + "份" + item.f_chnname + "</color>回来。\n" + item.f_chnname + ":<color=#A0373A>（" + qtyOwn + "/" + qty + "）</color>";

        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_采集;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = detail2;
        renwu.f_reward = rewardvalue + "门派贡献";
        renwu.f_missiontarget = itemName;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = rewardvalue;
        renwu.f_step = 1;
        // f_intparam1 holds the target quantity, and Check and ReceiveMsg compare the bag count
        // against it.
        renwu.f_intparam1 = qty;

        info.variables["menpaimissiondesc"] = desc;
        info.variables["mission_step"] = 1;

        _renwu = renwu;
        _renwu.f_isnew = true;

        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// The expiry penalty is 40/3 = 13 by integer division, capped at the player's contribution.
    /// Only the record is deleted, because this quest creates no NPCs.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        int jfvalue = Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        jfvalue = Mathf.Min(zhujue.f_gongxian, jfvalue);
        if (jfvalue > 0)
        {
            GameResult.Begin();
            zhujue.f_gongxian -= jfvalue;
            if (zhujue.f_gongxian < 0)
            {
                zhujue.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + jfvalue, ResultType.BAD);
        }

        _renwu.Delete();

        Top.UpdateTop();
        GameMiddle.JiYaoAlert();

        _isDelete = true;

        return true;
    }

    /// <summary>
    /// Reloads the record, then looks up the target item so that its display name can go into the
    /// texts.
    /// </summary>
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        // Recounts and rewrites the progress text; the step falls back to 1 when the count drops
        // below the target, for example from 16 to 12 after selling 4.
        if (msg.message.Equals("采集") || msg.message.Equals("生产") || msg.message.Equals("购买") || msg.message.Equals("出售"))    // 角色背包物品发生变化时，检查用户拥有的物品
        {
            List<M_XingNang> db = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"));
            int qty = 0;

            if (db.Count > 0)
            {
                qty = db[0].f_qty;
            }
            _renwu.f_detail = "库房的<color=#A0373A>" + item.f_chnname + "</color>用完了，你去采集<color=#A0373A>" + _renwu.f_intparam1 + "份" + item.f_chnname + "</color>回来。\n" + item.f_chnname + ":<color=#A0373A>（" + qty + "/" + _renwu.f_intparam1 + "）</color>";

            if (qty >= _renwu.f_intparam1)
            {
                _renwu.f_step = 10;
            }
            else
            {
                _renwu.f_step = 1;
            }

            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();

            DB.Save();
        }
        else if (msg.message.Equals("门派奖励"))
        {
            List<M_XingNang> db = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"));
            // Subtracts the target quantity from the first bag row, which is read without a count
            // check, and deletes the row when it reaches zero or below; holding 20 leaves 4.
            db[0].f_qty -= _renwu.f_intparam1;
            if (db[0].f_qty <= 0)
            {
                db[0].Delete();
            }

            GameResult.Begin();
            GameResult.Append("失去了 「" + item.f_chnname + "」×" + _renwu.f_intparam1, ResultType.BAD);
            zhujue.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);

            // There is a 40% chance of a bonus item, since r of 0 to 99 must be below 40; within
            // that, r2 below 20 picks the second rarity tier, otherwise the first.
            int r = UnityEngine.Random.Range(0, 100);
            if (r < 40)
            {
                int r2 = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                if (r2 < 20)
                {
                    rare = ItemRare.二阶;
                }

                List<M_Shop> db4 = M_Shop.FindEntities(
                    entity =>
                    {
                        if (entity.f_rare.Equals(rare))
                        {
                            if (entity.f_type.Equals(ItemType.琴谱)
                                || entity.f_type.Equals(ItemType.棋谱)
                                || entity.f_type.Equals(ItemType.书法)
                                || entity.f_type.Equals(ItemType.绘画)
                                || entity.f_type.Equals(ItemType.茶类)
                                || entity.f_type.Equals(ItemType.酒类))
                            {
                                return entity.f_chuxianjilv >= 1;
                            }
                        }
                        return false;
                    });
                // The filtered list is indexed directly, so at least one shop row of the chosen
                // rarity must match.
                M_Shop shopitem = db4[UnityEngine.Random.Range(0, db4.Count)];
                M_GItem item2 = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                item2.AddToXingNang("ZhuJue", 1);
                GameResult.Append("获得了「" + item2.f_chnname + "」", ResultType.GOOD);
            }

            _renwu.Delete();
            DB.Save();

            Top.UpdateTop();
            GameMiddle.JiYaoAlert();

            _isDelete = true;

            // Clears the same four keys that Check wrote for the slot it claimed.
            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";
        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Abandon: drops the record with no penalty and leaves the bag untouched.
            _renwu.Delete();
            DB.Save();

            Top.UpdateTop();
            GameMiddle.JiYaoAlert();

            _isDelete = true;
        }
    }
}
