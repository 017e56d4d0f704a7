/*
 * Runs one item-request quest stored as an M_RenWu entity. Create builds the entity from the
 * M_QingYuan row named by questInfo.stringParam and fills the opening dialogue variables, while
 * Init binds an entity that already exists. Check and ReceiveMsg look the entity up again by
 * f_name before reading it. f_valid follows whether the requesting NPC is in the party: "离队"
 * clears it and "入队" sets it again. f_step is 1 while the item is missing, and 2 or 10 once the
 * player's bag holds one. The "情缘寻物奖励" message swaps the item for the reward, marks the M_QingYuan
 * finished and deletes the entity.
 */
using BansheeGz.BGDatabase;
using UnityEngine;

public class QY_QiuWu : Quest
{
    /// <summary>
    /// Create or Init must set this before Check or ReceiveMsg runs, because both read its f_name
    /// to fetch the current copy.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Latched to true by isValid once the entity is gone, and by the reward branch after it
    /// deletes the entity.
    /// </summary>
    private bool _isDelete;
    /// <summary>
    /// Index (1 to 6) of the dialogue slot this quest last claimed. The reward branch clears the
    /// keys that carry this suffix.
    /// </summary>
    private int _missionId;

    public bool isValid
    {
        get
        {
            // The getter has a side effect: it latches _isDelete. It ignores f_valid, so a quest
            // whose NPC has left the party still counts as valid.
            if (_renwu == null || _renwu.IsDeleted)
            {
                _isDelete = true;
                return false;
            }
            return true;
        }
    }

    public bool isDelete
    {
        get { return _isDelete; }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        var zhuJue = M_ZhuJue.GetEntity(0);
        var qingyuan = M_QingYuan.FindEntity(entity => { return entity.f_name.Equals(questInfo.stringParam); });
        var missionTarget = M_GItem.FindEntity(entity => { return entity.f_name.Equals(qingyuan.f_missiontarget); });
        var rewardGItem = M_GItem.FindEntity(entity => { return entity.f_name.Equals(qingyuan.f_reward); });

        // The count comes from the first bag row with this item owned by "ZhuJue", and stays 0
        // when there is none. For example, a row with qty 3 shows "(3/1)" in the detail text.
        int yourCnt = 0;
        var xingNang = M_XingNang.FindEntities(entity => { return entity.f_daojuname.Equals(qingyuan.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"); });
        if (xingNang.Count > 0)
            yourCnt = xingNang[0].f_qty;

        string detail = "帮助<color=#A0373A>" + questInfo.npc.f_xing + questInfo.npc.f_ming + "</color>寻找<color=#A0373A>" + missionTarget.f_chnname +
            "</color>。<color=#A0373A>（" + yourCnt + "/1）</color>";
        
        M_RenWu renWu = M_RenWu.NewEntity();
        renWu.f_name = ID.create().ToString();
        renWu.f_missiontype = MissionType.情缘任务;
        renWu.f_questtype = QuestType.情缘_求物;
        renWu.f_renwuname = questInfo.npc.f_xing + questInfo.npc.f_ming + "的心愿";
        renWu.f_qixian = -99;
        renWu.f_detail = detail;
        renWu.f_reward = rewardGItem.f_chnname;
        renWu.f_missiontarget = qingyuan.f_missiontarget;
        renWu.f_faqijuese = questInfo.npc.f_name;
        renWu.f_isfinish = false;
        renWu.f_valid = true;
        renWu.f_rewardtype = RewardType.物品;
        renWu.f_rewarditem = qingyuan.f_reward;
        renWu.f_rewardvalue = 1;
        // The quest starts at step 1 even if the item is already held. Step 2 is set later by
        // Check or by the rejoin branch.
        renWu.f_step = 1;
        // The quantity the reward branch subtracts from the bag. It matches the "/1" goal in the
        // detail text.
        renWu.f_intparam1 = 1;
        // Keeps the M_QingYuan name, so the reward branch can mark that row finished.
        renWu.f_strparam2 = qingyuan.f_name;
        DB.Save();
        _renwu = renWu;

        info.variables["quest_entrance"] = "QingYuan_QiuWu";
        info.variables["mission_step"] = 1;
        string missiontype = "";
        // Maps the target's item type to a category word for the dialogue. Any other type leaves
        // missiontype as an empty string.
        switch (missionTarget.f_type)
        {
            case ItemType.琴谱:
                missiontype = "丝竹"; break;
            case ItemType.棋谱:
                missiontype = "对弈"; break;
            case ItemType.书法:
                missiontype = "书墨"; break;
            case ItemType.绘画:
                missiontype = "丹青"; break;
            case ItemType.茶类:
                missiontype = "茗茶"; break;
            case ItemType.酒类:
                missiontype = "杜康"; break;
        }
        info.variables["missionitemtype"] = missiontype;
        info.variables["missiontarget"] = missionTarget.f_chnname;

        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
	{
        _renwu = renwu;
	}

    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        //刷新任务实体
        _renwu = M_RenWu.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_name); });

        //若任务不存在则不进行任何检测
        if (!_renwu.f_valid)
            return;

        //检查若 是 发起者 则显示求物界面
        if(npc.f_name.Equals(_renwu.f_faqijuese))
        {
            int yourCnt = 0;
            var you = M_XingNang.FindEntities(entity => { return entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"); });
            if (you.Count > 0)
                yourCnt = you[0].f_qty;

            // With no item, nothing is added and the step is left as it is. It only drops back to
            // 1 through the gather messages in ReceiveMsg.
            if (yourCnt >= 1)
            {
                var target = M_GItem.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_missiontarget); });
                var reward = M_GItem.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_rewarditem); });
                // Claims the first free slot among mission1 to mission6. If all six are taken,
                // nothing is added and _missionId keeps its earlier value. The keys missiontarget
                // and rewarditem have no index, so whichever quest writes last sets them.
                for (int i = 1; i <= 6; i++)
                {
                    if (!info.variables.ContainsKey("mission" + i))
                    {
                        _missionId = i;
                        info.variables["mission" + i] = _renwu.f_renwuname;
                        info.variables["questentrance" + i] = "QingYuan_QiuWu";
                        info.variables["missiontarget"] = target.f_chnname;
                        info.variables["rewarditem"] = reward.f_chnname;
                        info.variables["mission_step" + i] = 2;
                        info.variables["mission_param" + i] = "";
                        break;
                    }
                }

                //设置阶段为2
                if (_renwu.f_step != 2)
                {
                    _renwu.f_step = 2;
                    DB.Save();
                }
            }
        }
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_name); });
        var zhuJue = M_ZhuJue.GetEntity(0);
        var itemxuqiu = M_GItem.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_missiontarget); });
        var npcfaqi = M_Npc.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_faqijuese); });

        //当前不在队伍中
        if (!_renwu.f_valid)
        {
            //如果是入队且入队角色是 发起者
            if (msg.message.Equals("入队") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
            {
                _renwu.f_valid = true;
                _renwu.f_isnew = true;
                int yourCnt = 0;
                var you = M_XingNang.FindEntities(entity => { return entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"); });
                if (you.Count > 0)
                    yourCnt = you[0].f_qty;

                // Repeats Check's slot claim, so the quest can be handed in right after rejoining.
                if(yourCnt >= 1)
                {
                    var reward = M_GItem.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_rewarditem); });
                    for (int i = 1; i <= 6; i++)
                    {
                        if (!info.variables.ContainsKey("mission" + i))
                        {
                            _missionId = i;
                            info.variables["mission" + i] = _renwu.f_renwuname;
                            info.variables["questentrance" + i] = "QingYuan_QiuWu";
                            info.variables["missiontarget"] = itemxuqiu.f_chnname;
                            info.variables["rewarditem"] = reward.f_chnname;
                            info.variables["mission_step" + i] = 2;
                            info.variables["mission_param" + i] = "";
                            break;
                        }
                    }

                    //设置阶段为2
                    if (_renwu.f_step != 2)
                    {
                        _renwu.f_step = 2;
                        DB.Save();
                    }
                }

                // Runs whether or not the item is held, so the restored f_valid and f_isnew are
                // always saved.
                DB.Save();
                GameMiddle.JiYaoAlert();
            }
        }

        //被集齐时
        else if(msg.message.Equals("采集") || msg.message.Equals("生产") || msg.message.Equals("购买") || msg.message.Equals("出售"))
        {
            var you = M_XingNang.FindEntities(entity => { return entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"); });
            int yourCnt = 0;
            if (you.Count > 0)
                yourCnt = you[0].f_qty;

            _renwu.f_detail = "帮助<color=#A0373A>" + npcfaqi.f_xing + npcfaqi.f_ming + "</color>寻找<color=#A0373A>" + itemxuqiu.f_chnname + "</color>。" +
                "<color=#A0373A>（" + yourCnt + "/1）</color>";

            if (yourCnt >= 1)
                _renwu.f_step = 10;
            else
                _renwu.f_step = 1;

            DB.Save();
        }
        //情缘求物奖励
        else if(msg.message.Equals("情缘寻物奖励") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            var you = M_XingNang.FindEntities(entity => { return entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"); });
            // Assumes the player still holds a row of the target item. f_intparam1 (1) is taken
            // off, and a row that reaches 0 is deleted.
            you[0].f_qty -= _renwu.f_intparam1;
            if(you[0].f_qty <= 0)
                you[0].Delete();

            GameResult.Begin();
            GameResult.Append("失去了 「" + itemxuqiu.f_chnname + "」", ResultType.BAD);

            var reward = M_GItem.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_rewarditem); });
            // The reward adds to an existing bag row if there is one. Otherwise a new row copies
            // f_type and f_rare from the reward's M_GItem.
            you = M_XingNang.FindEntities(entity => { return entity.f_daojuname.Equals(_renwu.f_rewarditem) && entity.f_juesename.Equals("ZhuJue"); });
            if (you.Count > 0)
            {
                you[0].f_qty++;
            }
            else
            {
                M_XingNang item = M_XingNang.NewEntity();
                item.f_juesename = "ZhuJue";
                item.f_daojuname = _renwu.f_rewarditem;
                item.f_qty = 1;
                item.f_type = reward.f_type;
                item.f_rare = reward.f_rare;
                item.f_isnew = true;
            }
            GameResult.Append("获得了 「" + reward.f_chnname + "」", ResultType.GOOD);

            //把情缘设置为已完成
            var qingyuan = M_QingYuan.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_strparam2); });
            qingyuan.f_isfinish = true;

            // After the delete, isValid returns false, and the slot keys below are blanked so the
            // dialogue no longer lists this quest.
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();

            //刷新任务页面
            _isDelete = true;

            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["hasqingyuan"] = false;
        }

        else if(msg.message.Equals("离队") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            //该任务角色在队伍中才能入队
            _renwu.f_valid = false;

            DB.Save();
            GameMiddle.JiYaoAlert();
        }
    }

    /// <summary>
    /// Always returns false and leaves the entity untouched; the f_qixian of -99 is never counted
    /// down here.
    /// </summary>
    public bool NextYear()
    {
        return false;
    }
}
