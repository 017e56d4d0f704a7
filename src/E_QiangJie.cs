/*
 * Runs a robbery encounter in which a hostile NPC demands one of the player's valuable items.
 * GetPercent and Init apply the same NPC filter (non-teammate, ordinary type, placed in an area,
 * other sect, xiayi below -30, qinmidu at most 0, gongli strictly within 70% to 150% of the
 * player's) and the same item filter (unequipped, owned by "ZhuJue", rarity at or above 三阶, one of
 * fourteen types). Init picks a robber and an item of the highest rarity held, stored in _npc and
 * _item for ReceiveMsg. The player either fights a 3v3 battle, whose result is handled under
 * "事件抢劫", or hands the item over.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

public class E_QiangJie : EventClass {
    /// <summary>
    /// Robber picked in Init; also the speaker of every later conversation.
    /// </summary>
    M_Npc _npc;
    /// <summary>
    /// Bag entry at risk; ReceiveMsg removes one unit from it on defeat or surrender.
    /// </summary>
    M_XingNang _item;

    public static int GetPercent() {
        int percent = 0;

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        List<M_XingNang> xingNangs = M_XingNang.FindEntities(
                entity => (
                    entity.f_juesename.Equals("ZhuJue") &&
                    !entity.f_iseuipped &&
                    entity.f_rare.CompareTo(ItemRare.三阶) >= 0 &&
                    (entity.f_type.Equals(ItemType.防具) ||
                    entity.f_type.Equals(ItemType.拳套) ||
                    entity.f_type.Equals(ItemType.刀) ||
                    entity.f_type.Equals(ItemType.剑) ||
                    entity.f_type.Equals(ItemType.枪) ||
                    entity.f_type.Equals(ItemType.棍) ||
                    entity.f_type.Equals(ItemType.暗器) ||
                    entity.f_type.Equals(ItemType.棋谱) ||
                    entity.f_type.Equals(ItemType.琴谱) ||
                    entity.f_type.Equals(ItemType.书法) ||
                    entity.f_type.Equals(ItemType.绘画) ||
                    entity.f_type.Equals(ItemType.茶类) ||
                    entity.f_type.Equals(ItemType.酒类) ||
                    entity.f_type.Equals(ItemType.丹药))
                )
            );

        List<M_Npc> haidaos = M_Npc.FindEntities(
                entity => (
                    !entity.f_isteammate &&
                    entity.f_type.Equals(JueSeType.普通) &&
                    !string.IsNullOrEmpty(entity.f_area) &&
                    !entity.f_menpai.Equals(zhujue.f_menpai) &&
                    entity.f_gongli > Mathf.FloorToInt(zhujue.f_gongli * 0.7f) &&
                    entity.f_gongli < Mathf.FloorToInt(zhujue.f_gongli * 1.5f) &&
                    entity.f_xiayi < -30 &&
                    entity.f_qinmidu <= 0
                )
            );
        if (haidaos.Count >= 3) {
            if (xingNangs.Count > 0) {
                // Needs at least three robbers and one item. The chance falls as the player's
                // gongli rises: 10000 gives round(45000 / 1500) = 30, 25000 gives 20, and 55000 or
                // more gives 0.
                percent = Mathf.Max(0, Mathf.RoundToInt((55000 - zhujue.f_gongli) / 1500f));
            }
        }

        return percent;
    }

    public override void Init() {
        // 设置玩家
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        // 查找大盗
        List<M_Npc> haidaos = M_Npc.FindEntities(
                entity => (
                    !entity.f_isteammate &&
                    entity.f_type.Equals(JueSeType.普通) &&
                    !string.IsNullOrEmpty(entity.f_area) &&
                    !entity.f_menpai.Equals(zhujue.f_menpai) &&
                    entity.f_gongli > Mathf.FloorToInt(zhujue.f_gongli * 0.7f) &&
                    entity.f_gongli < Mathf.FloorToInt(zhujue.f_gongli * 1.5f) &&
                    entity.f_xiayi < -30 &&
                    entity.f_qinmidu <= 0
                )
            );
        // Unity's int Random.Range excludes the upper bound, so every index is valid; the list
        // must be non-empty, which holds whenever GetPercent returned a nonzero chance for the
        // same data.
        _npc = haidaos[UnityEngine.Random.Range(0, haidaos.Count)];

        // 随机选择一个稀有度最高的装备
        List<M_XingNang> xingnangs = M_XingNang.FindEntities(
                entity => (
                    entity.f_juesename.Equals("ZhuJue") &&
                    !entity.f_iseuipped && 
                    entity.f_rare.CompareTo(ItemRare.三阶) >= 0 && 
                    (entity.f_type.Equals(ItemType.防具) || 
                    entity.f_type.Equals(ItemType.拳套) || 
                    entity.f_type.Equals(ItemType.刀) || 
                    entity.f_type.Equals(ItemType.剑) || 
                    entity.f_type.Equals(ItemType.枪) || 
                    entity.f_type.Equals(ItemType.棍) ||
                    entity.f_type.Equals(ItemType.暗器) ||
                    entity.f_type.Equals(ItemType.棋谱) ||
                    entity.f_type.Equals(ItemType.琴谱) ||
                    entity.f_type.Equals(ItemType.书法) ||
                    entity.f_type.Equals(ItemType.绘画) ||
                    entity.f_type.Equals(ItemType.茶类) ||
                    entity.f_type.Equals(ItemType.酒类) ||
                    entity.f_type.Equals(ItemType.丹药))
                ),
                null,
                (x, y) => {
                    // Subtracting the enum values in reverse order sorts from highest to lowest
                    // rarity, so element 0 is the rarest item.
                    return y.f_rare - x.f_rare;
                }
            );

        // Only the rarity is kept; the second query collects every qualifying item of exactly that
        // rarity so the choice among equals is random rather than the sort's first entry.
        ItemRare qianggongRare = xingnangs[0].f_rare;

        xingnangs = M_XingNang.FindEntities(
                entity => (
                    entity.f_juesename.Equals("ZhuJue") &&
                    !entity.f_iseuipped &&
                    entity.f_rare.CompareTo(qianggongRare) == 0 &&
                    (entity.f_type.Equals(ItemType.防具) ||
                    entity.f_type.Equals(ItemType.拳套) ||
                    entity.f_type.Equals(ItemType.刀) ||
                    entity.f_type.Equals(ItemType.剑) ||
                    entity.f_type.Equals(ItemType.枪) ||
                    entity.f_type.Equals(ItemType.棍) ||
                    entity.f_type.Equals(ItemType.暗器) ||
                    entity.f_type.Equals(ItemType.棋谱) ||
                    entity.f_type.Equals(ItemType.琴谱) ||
                    entity.f_type.Equals(ItemType.书法) ||
                    entity.f_type.Equals(ItemType.绘画) ||
                    entity.f_type.Equals(ItemType.茶类) ||
                    entity.f_type.Equals(ItemType.酒类) ||
                    entity.f_type.Equals(ItemType.丹药))
                )
            );
        _item = xingnangs[UnityEngine.Random.Range(0, xingnangs.Count)];
        // Catalogue entry looked up by the bag item's f_daojuname, used here only for its display
        // name f_chnname.
        M_GItem item = M_GItem.FindEntity(entity => (entity.f_name.Equals(_item.f_daojuname)));

        // 显示开场白
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_QiangJie";
        // Step 0 selects the opening of the conversation; the battle result later sends 1 for a
        // win and 2 for a defeat.
        info.variables.Add("step", 0);
        info.variables.Add("itemname", item.f_chnname);
        GameDialogue.StartConversation(_npc, info);

    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("出手战斗")) {
            // The label passed here is the same message string the next branch handles.
            GameBattle.Event_3v3(_npc, "事件抢劫");
        } else if (msg.message.Equals("事件抢劫")) {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            EventResult.Begin();

            // boolParam carries the battle outcome.
            if (msg.boolParam) { // 玩家胜利
                GameResult.Append("击败了" + _npc.f_xing + _npc.f_ming, ResultType.GOOD);

                info.variables.Add("step", 1);
            } else { // 玩家落败
                DB.BackUp();
                info.variables.Add("showads", Ads.OK);
                
                GameResult.Append("败给了" + _npc.f_xing + _npc.f_ming, ResultType.BAD);

                M_GItem item = M_GItem.FindEntity(entity => (entity.f_name.Equals(_item.f_daojuname)));

                // Takes exactly one unit: a stack of 1 deletes the bag entry, a stack of 3 drops
                // to 2, and with qty 0 nothing is taken or reported.
                if (_item.f_qty > 0) {
                    int num = 1;
                    if (_item.f_qty.Equals(num)) {
                        _item.Delete();
                    } else {
                        _item.f_qty -= num;
                    }
                    EventResult.Append("失去了「" + item.f_chnname + "」" + (num > 1 ? "×" + num : ""), ResultType.BAD);
                } 

                info.variables.Add("step", 2);

                ShangBing.GetShangBing(false);

                // 更新玩家面板
                ZhuJue.UpdateInfo();
            }

            info.conversation = "Event_QiangJie";
            // Reopens the same conversation so the step value chooses the victory or defeat
            // follow-up.
            GameDialogue.StartConversation(_npc, info);
        } else if (msg.message.Equals("交出")) {
            // Surrender costs the item without a fight, a step value or a new conversation; backup
            // and ad flag are set before the loss, as in the defeat branch.
            DB.BackUp();
            info.variables.Add("showads", Ads.OK);

            EventResult.Begin();

            M_GItem item = M_GItem.FindEntity(entity => (entity.f_name.Equals(_item.f_daojuname)));

            if (_item.f_qty > 0) {
                int num = 1;
                if (_item.f_qty.Equals(num)) {
                    _item.Delete();
                } else {
                    _item.f_qty -= num;
                }
                EventResult.Append("失去了「" + item.f_chnname + "」" + (num > 1 ? "×" + num : ""), ResultType.BAD);
            }

        } else if (msg.message.Equals("结束")) {
            // Nothing is deleted here: _npc is an existing NPC, not a copy.
            isFinish = true;
        }
        return info;
    }
}
