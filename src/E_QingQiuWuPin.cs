/*
 * Runs an event where a teammate asks the player for an item. A teammate qualifies with qinmidu
 * from 50 to 250, no 情缘任务 mission they initiated, and no unfinished M_QingYuan entry whose
 * youhaodu is at or below that qinmidu. GetPercent adds 8 per qualifying teammate when the player
 * holds more than five candidate items; Init picks one teammate into _npc, chooses an item into
 * _item and opens "Event_QingQiuWuPin". Agreeing raises qinmidu and takes one unit of the item,
 * refusing lowers it by 50.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

public class E_QingQiuWuPin : EventClass {
    M_Npc _npc;
    M_XingNang _item;

    public static int GetPercent() {
        int percent = 0;

        List<M_Npc> duiyous = M_Npc.FindEntities(entity => (entity.f_isteammate));
        List<M_XingNang> xingnangs = M_XingNang.FindEntities(
                entity => (
                    !entity.f_iseuipped &&
                    entity.f_juesename.Equals("ZhuJue") &&
                    (entity.f_type.Equals(ItemType.琴谱) ||
                    entity.f_type.Equals(ItemType.棋谱) ||
                    entity.f_type.Equals(ItemType.书法) ||
                    entity.f_type.Equals(ItemType.绘画) ||
                    entity.f_type.Equals(ItemType.酒类) ||
                    entity.f_type.Equals(ItemType.茶类) ||
                    entity.f_type.Equals(ItemType.防具) ||
                    entity.f_type.Equals(ItemType.拳套) ||
                    entity.f_type.Equals(ItemType.刀) ||
                    entity.f_type.Equals(ItemType.剑) ||
                    entity.f_type.Equals(ItemType.枪) ||
                    entity.f_type.Equals(ItemType.棍) ||
                    entity.f_type.Equals(ItemType.暗器))
                )
            );
        foreach (M_Npc duiyou in duiyous) {
            if (duiyou.f_qinmidu >= 50 && duiyou.f_qinmidu <= 250) {
                // Candidate items are unequipped ones owned by "ZhuJue" of thirteen types; more
                // than five must exist, checked per teammate. Two qualifying teammates give 16.
                if (xingnangs.Count > 5) {
                    List<M_RenWu> renWus = M_RenWu.FindEntities(
                        entity => (duiyou.f_name.Equals(entity.f_faqijuese) && entity.f_missiontype.Equals(MissionType.情缘任务)));
                    List<M_QingYuan> qingYuans = M_QingYuan.FindEntities(
                        entity => (entity.f_juesename.Equals(duiyou.f_name) && entity.f_youhaodu <= duiyou.f_qinmidu && !entity.f_isfinish));

                    if (renWus.Count == 0 && qingYuans.Count == 0) {
                        percent += 8;
                    }
                }
            }
        }

        return percent;
    }

    public override void Init() {
        List<M_Npc> duiyous = M_Npc.FindEntities(entity => (entity.f_isteammate));

        // Same teammate rules as GetPercent, without the item-count check.
        List<M_Npc> canqius = new List<M_Npc>();
        
        foreach (M_Npc duiyou in duiyous) {
            if (duiyou.f_qinmidu >= 50 && duiyou.f_qinmidu <= 250) {
                List<M_RenWu> renWus = M_RenWu.FindEntities(
                    entity => (duiyou.f_name.Equals(entity.f_faqijuese) && entity.f_missiontype.Equals(MissionType.情缘任务)));
                List<M_QingYuan> qingYuans = M_QingYuan.FindEntities(
                    entity => (entity.f_juesename.Equals(duiyou.f_name) && entity.f_youhaodu <= duiyou.f_qinmidu && !entity.f_isfinish));

                if (renWus.Count == 0 && qingYuans.Count == 0) {
                    canqius.Add(duiyou);
                }
            }    
        }

        // canqius must be non-empty; GetPercent returns above 0 only when at least one teammate
        // passes these rules.
        _npc = canqius[Random.Range(0, canqius.Count)];

        List<M_XingNang> xingnangs;

        // First choice: weapons and armour at the rarity the teammate likes.
        xingnangs = M_XingNang.FindEntities(
                entity => (
                    !entity.f_iseuipped &&
                    entity.f_juesename.Equals("ZhuJue") &&
                    (entity.f_type.Equals(ItemType.防具) ||
                    entity.f_type.Equals(ItemType.拳套) ||
                    entity.f_type.Equals(ItemType.刀) ||
                    entity.f_type.Equals(ItemType.剑) ||
                    entity.f_type.Equals(ItemType.枪) ||
                    entity.f_type.Equals(ItemType.棍) ||
                    entity.f_type.Equals(ItemType.暗器)) &&
                    entity.f_rare.Equals(_npc.f_likerare)
                )
            );

        // Random.Range(0,100) yields 0 to 99, so the weapon pick is kept only for rolls 0 to 10,
        // 11 of 100; otherwise, or when no weapon matched, arts, wine and tea items of the liked
        // rarity are tried.
        if (xingnangs.Count == 0 || Random.Range(0,100) > 10) {
            xingnangs = M_XingNang.FindEntities(
                entity => (
                    !entity.f_iseuipped &&
                    entity.f_juesename.Equals("ZhuJue") &&
                    (entity.f_type.Equals(ItemType.琴谱) ||
                    entity.f_type.Equals(ItemType.棋谱) ||
                    entity.f_type.Equals(ItemType.书法) ||
                    entity.f_type.Equals(ItemType.绘画) ||
                    entity.f_type.Equals(ItemType.酒类) ||
                    entity.f_type.Equals(ItemType.茶类)) &&
                    entity.f_rare.Equals(_npc.f_likerare)
                )
            );
            // If that finds nothing, any of the thirteen types at any rarity is used, even when
            // the weapon query had matches.
            if (xingnangs.Count == 0) {
                xingnangs = M_XingNang.FindEntities(
                    entity => (
                        !entity.f_iseuipped &&
                        entity.f_juesename.Equals("ZhuJue") &&
                        (entity.f_type.Equals(ItemType.防具) ||
                        entity.f_type.Equals(ItemType.拳套) ||
                        entity.f_type.Equals(ItemType.刀) ||
                        entity.f_type.Equals(ItemType.剑) ||
                        entity.f_type.Equals(ItemType.枪) ||
                        entity.f_type.Equals(ItemType.棍) ||
                        entity.f_type.Equals(ItemType.暗器) ||
                        entity.f_type.Equals(ItemType.琴谱) ||
                        entity.f_type.Equals(ItemType.棋谱) ||
                        entity.f_type.Equals(ItemType.书法) ||
                        entity.f_type.Equals(ItemType.绘画) ||
                        entity.f_type.Equals(ItemType.酒类) ||
                        entity.f_type.Equals(ItemType.茶类))
                    )
                );
            }
        }
        // Indexing needs a non-empty list; the final fallback is the same item filter GetPercent
        // counted.
        _item = xingnangs[Random.Range(0, xingnangs.Count)];
        M_GItem item = M_GItem.FindEntity(entity => (entity.f_name.Equals(_item.f_daojuname)));

        // 显示开场白
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_QingQiuWuPin";
        // Wraps the name in em tags numbered by rarity value plus one, so rarity value 2 gives
        // [em3]…[/em3].
        info.variables.Add("wupiname", "[em" + ((int)item.f_rare + 1) + "]" + item.f_chnname + "[/em" + ((int)item.f_rare + 1) + "]");

        GameDialogue.StartConversation(_npc, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("请求物品同意")) {
            GameResult.Begin();

            GameResult.Append("你与" + _npc.f_xing + _npc.f_ming + "的关系变得更为亲密了", ResultType.GOOD);

            // Gift bonus is 50 plus 25 per rarity step above the liked one, so two steps above
            // gives 100; items below the liked rarity still give 50.
            if (_item.f_rare.CompareTo(_npc.f_likerare) >= 0) {
                _npc.f_qinmidu +=  + 50 + ((int)_item.f_rare - (int)_npc.f_likerare) * 25;
            } else {
                _npc.f_qinmidu += 50;
            }
            
            M_GItem item = M_GItem.FindEntity(entity => (entity.f_name.Equals(_item.f_daojuname)));

            // Takes one unit and deletes the bag entry once the count reaches 0.
            _item.f_qty--;

            if (_item.f_qty == 0) {
                _item.Delete();
            }

            GameResult.Append("失去了" + item.f_chnname, ResultType.BAD);

        } else if (msg.message.Equals("请求物品拒绝")) {
            // Backup and ad flag are set only on refusal; agreeing sets neither.
            DB.BackUp();
            info.variables.Add("showads", Ads.OK);

            EventResult.Begin();

            EventResult.Append("你与" + _npc.f_xing + _npc.f_ming + "的关系变得疏远了", ResultType.BAD);

            // Fixed penalty of 50 whatever the item's rarity.
            _npc.f_qinmidu -= 50;
        } else if (msg.message.Equals("查看物品")) {
            // Only opens a detail view of _item; no state changes and the event stays open.
            GameWindow.ShowItemDetailWindow().init(_item);
        } else if (msg.message.Equals("结束")) {
            isFinish = true;
        }
        return info;
    }
}
