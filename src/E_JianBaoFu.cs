/*
 * Runs a found-bundle event in which a temporary NPC with a random name meets the player, who can
 * keep the money, give money back or fight. GetPercent returns 40 when more than three comparable
 * NPCs exist and the player holds at least a rank-based gold floor. Init duplicates one of those
 * NPCs and draws _Money by the player's f_dengji. ReceiveMsg settles each choice and deletes the
 * copy on "结束".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 拾荒
/// </summary>
public class E_JianBaoFu : EventClass {

    /// <summary>
    /// Comparable NPCs are non-teammates of 普通 type with an f_area and a different f_menpai. Their
    /// f_gongli must lie strictly between floored 75% and 125% of the player's. The gold floor is
    /// 1000, 2000 or 4000 by rank, which is at least the largest _Money Init can draw for that
    /// rank.
    /// </summary>
    public static int GetPercent()
    {
        int value = 0;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> list = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && !entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.25f));

        int lower = 4000;

        switch (zhuJue.f_dengji)
        {
            case Dengji.江湖新秀:
                lower = 1000;
                break;
            case Dengji.江湖少侠:
                lower = 2000;
                break;
            default:
                lower = 4000;
                break;
        }

        if (list.Count > 3 && zhuJue.f_gold >= lower)
        {
            value = 40;
        }

        return value;
    }

    /// <summary>
    /// 临时NPC
    /// </summary>
    private M_Npc _Npc;

    private int _Money;

    public override void Init()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npclist = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && !entity.f_menpai.Equals(zhujue.f_menpai) && entity.f_gongli > Mathf.FloorToInt(zhujue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhujue.f_gongli * 1.25f));

        // The copy is named from ID.create and cleared of team, area and escape flags. RandomName
        // then gives it the f_xing/f_ming shown in the battle results.
        _Npc = npclist[UnityEngine.Random.Range(0, npclist.Count)].Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;

        _Npc.RandomName();

        // _Money is 500–999, 1000–1999 or 2000–3999 by rank. The dialogue's "money" shows twice
        // that amount and "money2" shows the amount itself, so 700 gives 1400 and 700.
        switch (zhujue.f_dengji)
        {
            case Dengji.江湖新秀:

                _Money = Random.Range(500, 1000);

                break;
            case Dengji.江湖少侠:

                _Money = Random.Range(1000, 2000);

                break;
            default:

                _Money = Random.Range(2000, 4000);

                break;
        }

        QuestDialogueInfo duihua = new QuestDialogueInfo();
        duihua.conversation = "Event_JianBaoFu";
        duihua.variables["step"] = 0;
        duihua.variables["money"] = (_Money * 2).ToGoldString().NoSpace();
        duihua.variables["money2"] = _Money.ToGoldString().NoSpace();

        GameDialogue.StartConversation(_Npc, duihua);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo duihua = new QuestDialogueInfo();

        if (msg.message.Equals("打开包袱"))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            zhujue.f_gold += _Money;

            GameResult.Begin();
            GameResult.Append("获得了" + _Money.ToGoldString().NoSpace(), ResultType.GOOD);

            Top.UpdateTop();
        }
        else if (msg.message.Equals("归还银两"))
        {
            DB.BackUp();
            duihua.variables["showads"] = Ads.OK;
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

            zhujue.f_gold -= _Money;

            EventResult.Begin();

            EventResult.Append("失去了" + _Money.ToGoldString().NoSpace(), ResultType.BAD);

            Top.UpdateTop();

            // Both paths that take _Money from the player also report it to DS.setCost under 随机事件.
            DS.setCost(DS_Cost.随机事件, _Money);
        }
        else if (msg.message.Equals("抢包袱"))
        {
            GameBattle.Event_1v1(_Npc, "抢包袱战斗");
        }
        else if (msg.message.Equals("抢包袱战斗"))
        {
            M_ZhuJue zhujue4 = M_ZhuJue.GetEntity(0);

            EventResult.Begin();

            duihua.conversation = "Event_JianBaoFu";

            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);

                duihua.variables["step"] = 1;
            }
            else
            {
                DB.BackUp();
                duihua.variables["showads"] = Ads.OK;
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);

                duihua.variables["step"] = 2;

                // Losing the fight costs _Money, as "归还银两" does, and also calls
                // ShangBing.GetShangBing(false). Winning changes no gold.
                zhujue4.f_gold -= _Money;

                EventResult.Append("失去了" + _Money.ToGoldString().NoSpace(), ResultType.BAD);

                Top.UpdateTop();

                ShangBing.GetShangBing(false);

                DS.setCost(DS_Cost.随机事件, _Money);
            }

            GameDialogue.StartConversation(_Npc, duihua);
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc.Delete(true);

            isFinish = true;

        }

        return duihua;
    }
}
