/*
 * Runs a sparring encounter with an NPC of comparable strength. GetPercent and Init share one
 * filter (non-teammate, ordinary type, placed in an area, other sect, gongli strictly within 50%
 * to 120% of the player's), and Init picks one match into _npc and opens "Event_QieCuo" at step 0.
 * ReceiveMsg starts a 1v1 battle, then on the "事件切磋" result adjusts mingsheng, trains a mastery
 * through zhuJuWuYi and getJingTongUp on a win, and picks the next dialogue step; "切磋后入队" makes
 * the opponent a teammate.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

public class E_QieCuo : EventClass {
    M_Npc _npc;
    
    public static int GetPercent() {
        int percent = 0;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities(
                entity => (
                    !entity.f_isteammate &&
                    entity.f_type.Equals(JueSeType.普通) &&
                    !string.IsNullOrEmpty(entity.f_area) &&
                    !entity.f_menpai.Equals(zhuJue.f_menpai) &&
                    entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.5f) &&
                    entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.2f)
                )
            );

        // Needs at least three candidates; the chance then grows with mingsheng: 50 gives 20 + 30
        // = 50.
        if (npcs.Count >= 3) {
            percent = 20 + Mathf.FloorToInt(zhuJue.f_mingsheng * 0.6f);
        }

        return percent;
    }

    public override void Init() {
        // 设置玩家
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        // 查找对手
        List<M_Npc> npcs = M_Npc.FindEntities(
                entity => (
                    !entity.f_isteammate &&
                    entity.f_type.Equals(JueSeType.普通) &&
                    !string.IsNullOrEmpty(entity.f_area) &&
                    !entity.f_menpai.Equals(zhuJue.f_menpai) &&
                    entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.5f) &&
                    entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.2f)
                )
            );

        // The list must be non-empty; the same filter in GetPercent gives a nonzero chance only
        // with three or more matches.
        _npc = npcs[UnityEngine.Random.Range(0, npcs.Count)];

        // 显示开场白
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_QieCuo";
        info.variables.Add("duishou", _npc.f_xing + _npc.f_ming);
        info.variables.Add("step", 0);

        GameDialogue.StartConversation(_npc, info);

    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("事件切磋开始")) {
            GameBattle.Event_1v1(_npc, "事件切磋");
        } else if (msg.message.Equals("事件切磋")) {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            EventResult.Begin();

            if (msg.boolParam) { // 玩家胜利
                GameResult.Append("击败了" + _npc.f_xing + _npc.f_ming, ResultType.GOOD);

                // 玩家名声增加
                int hasup = Mathf.Min(5, 100 - zhuJue.f_mingsheng);
                if (hasup > 0) {
                    zhuJue.f_mingsheng += hasup;
                    GameResult.Append("名声 +" + hasup, ResultType.GOOD);
                }

                // 玩家武艺提升
                zhuJuWuYi();

                // 队伍已满
                if (M_Npc.FindEntities(entity => entity.f_isteammate).Count >= 6) {
                    info.variables.Add("step", 2);
                }
                else if (Random.Range(0, 100) < Mathf.FloorToInt((100 - Mathf.Abs(zhuJue.f_xiayi - _npc.f_xiayi)) * 0.9f)) {
                    info.variables.Add("step", 1);
                }
                else {
                    info.variables.Add("step", 2);
                }
            } else { // 玩家落败
                DB.BackUp();
                info.variables.Add("showads", Ads.OK);

                GameResult.Append("败给了" + _npc.f_xing + _npc.f_ming, ResultType.BAD);

                // 玩家名声减少
                int hasdown = Mathf.Min(8, zhuJue.f_mingsheng );
                if (hasdown > 0) {
                    zhuJue.f_mingsheng -= hasdown;
                    EventResult.Append("名声 -" + hasdown, ResultType.BAD);
                }

                // Steps: 1 after a passed roll, 2 for other wins, 3 for a defeat.
                info.variables.Add("step", 3);
            }

            info.conversation = "Event_QieCuo";
            GameDialogue.StartConversation(_npc, info);
        } else if (msg.message.Equals("切磋后入队")) {
            GameResult.Begin();
            GameResult.Append(_npc.f_xing + _npc.f_ming + "成为了你的队友", ResultType.GOOD);
            // Only sets the flag; the team-size check happens before step 1 is chosen, not here.
            _npc.f_isteammate = true;
            // 更新玩家面板
            ZhuJue.UpdateInfo();
        } else if (msg.message.Equals("结束")) {
            isFinish = true;
        }
        return info;
    }

    /// <summary>
    /// Grants one mastery gain chosen by the opponent's weapon. A negative f_wuqingid counts as
    /// unarmed and trains quanzhang; otherwise the bag entry whose f_zhuangbeiid matches decides
    /// the skill, and types outside the four groups give nothing. Each skill grows only while below
    /// f_wuxuexiuwei.
    /// </summary>
    private void zhuJuWuYi() {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (_npc.f_wuqingid.CompareTo(0L) >= 0) {
            M_XingNang npcWQ = M_XingNang.FindEntity(entity => (entity.f_zhuangbeiid.Equals(_npc.f_wuqingid)));

            if (npcWQ.f_type.Equals(ItemType.拳套)) {
                if (zhuJue.f_quanzhang < zhuJue.f_wuxuexiuwei) {
                    int up = getJingTongUp(zhuJue.f_quanzhang, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_quanzhang += up;

                    GameResult.Append("拳掌精通 +" + up, ResultType.GOOD);
                }
            } else if (npcWQ.f_type.Equals(ItemType.刀) || npcWQ.f_type.Equals(ItemType.剑)) {
                if (zhuJue.f_daojian < zhuJue.f_wuxuexiuwei) {
                    int up = getJingTongUp(zhuJue.f_daojian, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_daojian += up;

                    GameResult.Append("刀剑精通 +" + up, ResultType.GOOD);
                }
            } else if (npcWQ.f_type.Equals(ItemType.枪) || npcWQ.f_type.Equals(ItemType.棍)) {
                if (zhuJue.f_qiangbang < zhuJue.f_wuxuexiuwei) {
                    int up = getJingTongUp(zhuJue.f_qiangbang, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_qiangbang += up;

                    GameResult.Append("枪棒精通 +" + up, ResultType.GOOD);
                }
            } else if (npcWQ.f_type.Equals(ItemType.暗器)) {
                if (zhuJue.f_anqi < zhuJue.f_wuxuexiuwei) {
                    int up = getJingTongUp(zhuJue.f_anqi, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_anqi += up;

                    GameResult.Append("暗器精通 +" + up, ResultType.GOOD);
                }
            }
        } else {
            if (zhuJue.f_quanzhang < zhuJue.f_wuxuexiuwei) {
                int up = getJingTongUp(zhuJue.f_quanzhang, zhuJue.f_wuxuexiuwei);
                zhuJue.f_quanzhang += up;

                GameResult.Append("拳掌精通 +" + up, ResultType.GOOD);
            }
        }
    }

    /// <summary>
    /// Rolls a gain by tier of the current mastery and never lets it pass xiuwei. Unity's int
    /// Random.Range excludes the max, so below 30 the roll is 10 to 14. Example: jingtong 20 and
    /// xiuwei 25 give min(roll, 5) = 5; jingtong 95 and xiuwei 200 give 1 or 2.
    /// </summary>
    private int getJingTongUp(int jingtong, int xiuwei) {
        int upMin = 1;
        int upMax = 2;

        if (jingtong < 30) {
            upMin = 10;
            upMax = 15;
        } else if (jingtong < 60) {
            upMin = 6;
            upMax = 11;
        } else if (jingtong < 90) {
            upMin = 2;
            upMax = 6;
        } else {
            upMin = 1;
            upMax = 3;
        }

        return Mathf.Min(Random.Range(upMin, upMax), xiuwei - jingtong);
    }
}
