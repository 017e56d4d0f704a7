/*
 * Runs a begging encounter: GetPercent gives a 30 chance when the player holds at least 2000 gold,
 * Init clones an NPC into a temporary stranger and opens the "Event_QiTao" conversation, and
 * ReceiveMsg applies the choice the dialogue sends back. Both gifts raise xiayi and take gold,
 * ignoring lowers xiayi, and "结束" removes the clone and marks the event finished. Every later
 * message uses the clone in _Npc, so Init must run first.
 */
using BansheeGz.BGDatabase;
using UnityEngine;

public class E_QiTao : EventClass {
    /// <summary>
    /// Temporary duplicate made in Init and deleted when the "结束" message arrives.
    /// </summary>
    M_Npc _Npc;
    
    public static int GetPercent() {
        int percent = 0;

        // 玩家
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // The threshold equals the gold taken by the larger gift, so either option can be paid
        // when the event is offered; below it the chance stays 0.
        if (zhujue.f_gold >= 2000) {
            percent = 30;
        }

        return percent;
    }

    public override void Init() {
        M_Npc temNpc = M_Npc.FindEntity(entity => entity.f_name.Equals("史红玉"));
        // Works on a copy under a fresh ID so the template NPC found above stays unchanged; the
        // assignments below detach the copy from team, area and its other roles.
        _Npc = temNpc.Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.f_xing = "流";
        _Npc.f_ming = "民";

        // 显示开场白
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_QiTao";
        info.variables.Add("money1", "500文");
        info.variables.Add("money2", "2贯");

        GameDialogue.StartConversation(_Npc, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("施舍1")) {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            EventResult.Begin();
            // 玩家侠义度侠义度
            int hasup = Mathf.Min(5, 100 - zhuJue.f_xiayi);
            if (hasup > 0) {
                zhuJue.f_xiayi += hasup;
                GameResult.Append("侠义值 +" + hasup, ResultType.GOOD);
            }

            // Runs before the gold deduction, so whatever DB.BackUp captures predates this loss.
            DB.BackUp();
            info.variables.Add("showads", Ads.OK);

            zhuJue.f_gold -= 500;
            EventResult.Append("失去了" + ExtensionMethods.ToGoldString(500).NoSpace(), ResultType.BAD);

            Top.UpdateTop();
            ZhuJue.UpdateInfo();

            DS.setCost(DS_Cost.随机事件, 500);

        } else if (msg.message.Equals("施舍2")) {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            // 玩家侠义度侠义度
            int hasup = Mathf.Min(25, 100 - zhuJue.f_xiayi);
            if (hasup > 0) {
                zhuJue.f_xiayi += hasup;
                GameResult.Append("侠义值 +" + hasup, ResultType.GOOD);
            }

            DB.BackUp();
            info.variables.Add("showads", Ads.OK);

            zhuJue.f_gold -= 2000;

            EventResult.Append("失去了" + ExtensionMethods.ToGoldString(2000).NoSpace(), ResultType.BAD);

            Top.UpdateTop();
            ZhuJue.UpdateInfo();

            DS.setCost(DS_Cost.随机事件, 2000);
        } else if (msg.message.Equals("无视")) {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            GameResult.Begin();

            // 玩家侠义度侠义度
            int hasdown = Mathf.Min(10, zhuJue.f_xiayi + 100);
            if (hasdown > 0) {
                zhuJue.f_xiayi -= hasdown;
                GameResult.Append("侠义值 -" + hasdown, ResultType.BAD);
            }

            ZhuJue.UpdateInfo();

        } else if (msg.message.Equals("结束")) {
            // Removes the clone created in Init; _Npc must not be used after this.
            ExtensionMethods.Delete(_Npc, true);
            isFinish = true;
        }
        return info;
    }
}
