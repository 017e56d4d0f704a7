/*
 * Runs each quest line end to end by scripted commands, then checks the M_RenWu records, the
 * hero's fields, Lua variables and the task log. Hero20 builds a 19-year-old sect member and
 * advances a year. GoTo walks to an area so its NPC starts talking. Battle enters a quest fight,
 * answers the team and ad prompts only if they appear, and sets the result without fighting. Log
 * opens the log, reads its titles and shuts it. Tests chain these in order: take a quest, reach
 * its target, fight or talk, then claim the reward.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>The quests (main story, sect task, commission, injury, romance, sect-leader trial) and the task log.</summary>
public class QuestTests : Fresh
{
    static M_ZhuJue Zhu => M_ZhuJue.GetEntity(0);
    /// <summary>
    /// Quest returns the first record of that type, or null once the record is gone.
    /// </summary>
    static M_RenWu Quest(QuestType type) => M_RenWu.FindEntity(r => r.f_questtype.Equals(type));
    static string Lua(string name) => DialogueLua.GetVariable(name).AsString;

    /// <summary>The task log's entries as shown (titles of the filled rows).</summary>
    string[] Log()
    {
        Play("call GameMiddle.ShowHideJiYao");
        // Rows with an empty title are dropped, so only filled entries are returned.
        var rows = Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<JiYaoOption2>()).Select(o => o.titleLabel.text).Where(t => t.Length > 0).ToArray();
        Play("call GameMiddle.ShowHideJiYao");
        // The second toggle shuts the log, and this check makes sure no row is left for the next
        // caller.
        Assert.Empty(Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<JiYaoOption2>()));   // closed, none shows
        return rows;
    }

    /// <summary>A man of 19 in a sect, with the main story taken; the year turns him 20 (the map opens).</summary>
    void Hero20(string menpai = "少林寺", string diwei = "记名弟子")
    {
        // The stats are set after continueGame, so they overwrite whatever character creation
        // produced.
        Boot();
        Play("call ChuangJianPage.selectNan true", "set ChuangJianPage.nameField.text 欧阳峰", "call ChuangJianPage.continueGame",
             "call QuestDialogue.CreateZhuXianQuest 1", "set M_ZhuJue[0].f_old 19", "set M_ZhuJue[0].f_menpai " + menpai,
             "set M_ZhuJue[0].f_diwei " + diwei);
        NextYear();
    }

    /// <summary>
    /// The two ticks after the year button let the year's conversation open before the caller
    /// asserts.
    /// </summary>
    void NextYear() => Play("call GameMiddle.nextyearclick", "tick 2");

    /// <summary>Walks the map to an area; its quest NPC (or its default NPC) starts talking.</summary>
    void GoTo(string area)
    {
        var a = M_Area.GetEntity(area);
        // The region is chosen by the area's f_didian, while the QuYu object to enter is found by
        // its f_chnname.
        Play("call GamePage.ShowDaDiTu", "call JiangHuPage.showDiQu " + a.f_didian, "tick 3", $"call QuYu[{a.f_chnname}].gotoQuyu true");
    }

    /// <summary>Into the quest's battle (team choice and ad offer answered) and out of it with this result.</summary>
    void Battle(string startMsg, bool win)
    {
        Play("call QuestDialogue.QuestMessage " + startMsg);
        // The team window and the ad offer do not always show, so each is answered only when
        // present.
        if (Engine.SceneObjects.Any(r => r.GetComponentsInChildren<ChuZhanWindow>().Length > 0)) Play("call ChuZhanWindow.ChuZhan");
        if (DialogueManager.CurrentConversation == "AD") Play("call GameDialogue.NoAds");
        Assert.Equal("Scenes/BattleScene", Engine.CurrentScene);
        // The fight is never played: _isOver and showResult force the result, then exitBattle and
        // a tick bring back the main scene.
        Play("set BattleLayer._isOver true", "call BattleResult.showResult " + (win ? "true" : "false"), "call BattleLayer.exitBattle", "tick 1");
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
    }

    [Fact]
    public void MainStoryStartsWithANewHeroAndItsFirstBattleMovesItOn()
    {
        NewHero();
        Assert.Equal("ZhuXian1", DialogueManager.CurrentConversation);
        Play("call QuestDialogue.CreateZhuXianQuest 1");
        // A freshly created main quest has a deadline of 10.
        Assert.Equal(10, Quest(QuestType.主线_1).f_qixian);
        Assert.Equal(new[] { "参加少年英雄大会" }, Log());

        Play("set M_ZhuJue[0].f_old 19", "set M_ZhuJue[0].f_menpai 武当派");
        Quest(QuestType.主线_1).f_qixian = 1;
        NextYear();
        Assert.Equal("ZhuXian1", DialogueManager.CurrentConversation);
        Assert.Equal("宋远桥", GameDialogue.Npc.f_name);
        Play("call QuestDialogue.QuestMessage 主线1出发");
        Battle("主线1战斗1开始", true);
        // The won battle leaves the quest at step 3, and Lua's mission_step shows the same value.
        Assert.Equal(3, Quest(QuestType.主线_1).f_step);
        Assert.Equal(3, DialogueLua.GetVariable("mission_step").AsInt);

        Play("call QuestDialogue.CreateZhuXianQuest 2");
        // Creating part 2 removes part 1's record, and the log then lists only the new title.
        Assert.Null(Quest(QuestType.主线_1));
        Assert.Equal(new[] { "击败上官鹤" }, Log());
    }

    [Fact]
    public void SectChoreDoneTwiceIsRewardedByTheSteward()
    {
        Hero20();
        Assert.Equal("MenPaiRenWu", DialogueManager.CurrentConversation);
        // Choice 0 is expected to be the chore (门派_打杂), whose target NPC is read next.
        Play("call QuestDialogue.SelectMenPaiQuest 0", "call GameDialogue.MenPaiRenWuEnd");
        var target = M_Npc.GetEntity(Quest(QuestType.门派_打杂).f_missiontarget);
        GoTo(target.f_area);
        Assert.Equal("DaZa", DialogueManager.CurrentConversation);
        // Confirming the chore and sending the target's type, done twice, takes the quest to step
        // 10.
        Play("call GameDialogue.ConfirmDaZa", "call QuestDialogue.QuestMessage " + target.f_type,
             "call GameDialogue.ConfirmDaZa", "call QuestDialogue.QuestMessage " + target.f_type);
        Assert.Equal(10, Quest(QuestType.门派_打杂).f_step);

        Play("call GameDialogue.TalkStart 圆慈");
        Assert.Equal("门派任务", Lua("mission1"));
        Play("call QuestDialogue.QuestMessage 门派奖励");
        Assert.Null(Quest(QuestType.门派_打杂));
        Assert.Equal(20, Zhu.f_gongxian);
        // Against a new hero's 500 gold, 600 means the steward paid 100, alongside 20 merit and 8
        // action points.
        Assert.Equal(600, Zhu.f_gold);
        Assert.Equal(8, Zhu.f_xingdongli);
    }

    [Fact]
    public void CommissionTargetCaughtIsPaidAtTheConstabulary()
    {
        Hero20();
        GoTo("ly_lsm");
        Assert.Equal("LiuShanMen", DialogueManager.CurrentConversation);
        Play("call QuestDialogue.SelectWeiTuoNanDu 0");
        var quest = Quest(QuestType.抓捕);
        var target = M_Npc.GetEntity(quest.f_missiontarget);
        // A commission at difficulty 0 pays 300.
        Assert.Equal(300, quest.f_rewardvalue);

        GoTo(target.f_area);
        // Arriving in the target's area starts a talk with the target itself.
        Assert.Equal(target.f_name, GameDialogue.Npc.f_name);
        Battle("抓捕开始", true);
        Assert.Equal(2, quest.f_step);
        Play("call QuestDialogue.QuestMessage 抓捕成功");
        GoTo("ly_lsm");
        Assert.Equal(4, DialogueLua.GetVariable("mission_step").AsInt);
        Play("call QuestDialogue.QuestMessage 抓捕奖励");
        Assert.True(quest.IsDeleted);
        // Claiming the reward deletes both the quest and the caught NPC. The gold is 500 plus the
        // 300 reward.
        Assert.True(target.IsDeleted);
        Assert.Equal(800, Zhu.f_gold);
        Assert.Equal(10, Zhu.f_xiayi);
    }

    /// <summary>The fortune teller's event: ignoring him can leave the hero injured.</summary>
    void Injured()
    {
        // Seeding Unity's random makes the fortune teller's outcome repeatable. The loop stops at
        // the first wound or after ten tries.
        Random.InitState(2);
        GameEvent.TestEvent(Events.算命);
        for (int i = 0; i < 10 && M_ShangBing.CountEntities == 0; i++) Play("call QuestDialogue.EventMessage 不理会");
        Play("call QuestDialogue.EventMessage 结束");
        Assert.Equal(1, M_ShangBing.CountEntities);
    }

    [Fact]
    public void InjuryQuestEndsWhenTheDoctorCuresTheWound()
    {
        Hero20();
        Injured();
        var quest = Quest(QuestType.伤病);
        // The injury quest's deadline equals the wound's remaining years.
        Assert.Equal(M_ShangBing.GetEntity(0).f_nianxian, quest.f_qixian);
        GoTo("dl_ywz");
        Assert.Equal("胡青藤", GameDialogue.Npc.f_name);
        // zhiliao1 then zhiliao3 cure the wound for gold. Only a drop below 500 is checked, not
        // the price.
        Play("call GameDialogue.zhiliao1", "call GameDialogue.zhiliao3");
        Assert.Equal(0, M_ShangBing.CountEntities);
        Assert.True(quest.IsDeleted);
        Assert.True(DialogueLua.GetVariable("isjiankang").AsBool);
        Assert.True(Zhu.f_gold < 500);
    }

    [Fact]
    public void NextYearEndsUnfinishedTasksAndCountsDownTheRest()
    {
        Hero20();
        // A sect task and a commission from 孙白发 are taken before the injury, so the log holds four
        // entries, the wound shown in colour.
        Play("call QuestDialogue.SelectMenPaiQuest 0", "call GameDialogue.MenPaiRenWuEnd", "call GameDialogue.JiGouStart 孙白发", "call QuestDialogue.SelectWeiTuoNanDu 0");
        Injured();
        var target = M_Npc.GetEntity(Quest(QuestType.抓捕).f_missiontarget);
        var wound = M_ShangBing.GetEntity(0);
        // The injury quest falls due this year, and merit is set to 30 so the penalty can be
        // measured.
        Quest(QuestType.伤病).f_qixian = 1;
        Zhu.f_gongxian = 30;
        Assert.Equal(new[] { "参加少年英雄大会", "门派任务", "抓捕任务", "<color=#A0373A>伤病</color>" }, Log());

        // With tasks still open, the year button asks first; NextYear2 confirms and leads to
        // NoComplete.
        Play("call GameMiddle.nextyearclick");
        Assert.Equal("ConfirmNextYear", DialogueManager.CurrentConversation);
        Play("call GameDialogue.NextYear2");
        Assert.Equal("NoComplete", DialogueManager.CurrentConversation);
        Assert.Null(Quest(QuestType.门派_打杂));
        // The unfinished chore cost 6 merit (30 to 24). The commission and its NPC are removed.
        Assert.Equal(24, Zhu.f_gongxian);
        Assert.Null(Quest(QuestType.抓捕));
        Assert.True(target.IsDeleted);
        // The main story deadline drops one a year: 10 at creation, 8 after Hero20's year and this
        // one.
        Assert.Equal(8, Quest(QuestType.主线_1).f_qixian);
        Assert.Null(Quest(QuestType.伤病));
        // The expired injury quest is removed and the wound's years reach 0. The doctor then
        // reports neither health nor a cure.
        Assert.Equal(0, wound.f_nianxian);
        Assert.Equal(new[] { "参加少年英雄大会" }, Log());
        Play("call GameDialogue.ShangRenStart 胡青藤", "call GameDialogue.zhiliao1");
        Assert.False(DialogueLua.GetVariable("isjiankang").AsBool);
        Assert.False(DialogueLua.GetVariable("canzhiliao").AsBool);
    }

    [Fact]
    public void RomanceWishFulfilledTakesTheGiftAndGivesTheReward()
    {
        Hero20();
        // Affection 75 and the gift in the bag are prepared so that giving it starts her wish
        // quest.
        Play("set M_Npc[史红玉].f_qinmidu 75", "call ExtensionMethods.AddToXingNang 阳春白雪 ZhuJue 1",
             "call GameDialogue.TalkStart 史红玉", "call GameDialogue.SongLi", "call Item[阳春白雪].selectItem", "call GameDialogue.SongLiConfirm");
        Assert.True(DialogueLua.GetVariable("beginqingyuan").AsBool);
        // Colour tags are stripped so the text compares plainly; (0/1) counts the wanted item.
        Assert.Equal("帮助史红玉寻找大红袍。（0/1）", Quest(QuestType.情缘_求物).f_detail.Replace("<color=#A0373A>", "").Replace("</color>", ""));

        // Once 大红袍 is in the bag, her talk offers the wish reward.
        Play("call ExtensionMethods.AddToXingNang 大红袍 ZhuJue 1", "call GameDialogue.TalkStart 史红玉");
        Assert.Equal("史红玉的心愿", Lua("mission1"));
        Play("call QuestDialogue.QuestMessage 情缘寻物奖励");
        Assert.Null(Quest(QuestType.情缘_求物));
        Assert.True(M_QingYuan.GetEntity("史红玉1").f_isfinish);
        // The reward takes 大红袍 from the bag and adds 鹤鸣秋月.
        Assert.Null(M_XingNang.FindEntity(x => x.f_juesename == "ZhuJue" && x.f_daojuname == "大红袍"));
        Assert.NotNull(M_XingNang.FindEntity(x => x.f_juesename == "ZhuJue" && x.f_daojuname == "鹤鸣秋月"));
    }

    [Fact]
    public void SectLeaderTrialBeginsWhenAGuardianHasEnoughMerit()
    {
        Boot();
        // A 护法 with very high merit turns 20 at NextYear, and that opens the leader trial.
        Play("call ChuangJianPage.selectNan true", "call ChuangJianPage.continueGame", "set M_ZhuJue[0].f_old 19",
             "set M_ZhuJue[0].f_menpai 少林寺", "set M_ZhuJue[0].f_diwei 护法", "set M_ZhuJue[0].f_gongxian 99999");
        NextYear();
        Assert.Equal("ZhangMenRenWu", DialogueManager.CurrentConversation);
        var quest = Quest(QuestType.掌门试炼);
        // The trial's target is 圆乘, met in area sss_fzy.
        Assert.Equal("圆乘", quest.f_missiontarget);
        GoTo("sss_fzy");
        Assert.Equal("圆乘", GameDialogue.Npc.f_name);
        Battle("掌门试炼1", true);
        Assert.Equal(3, quest.f_step);
        Play("call GameDialogue.TalkStart 圆慈");
        // After the first trial battle, 圆慈 shows the trial's first stage as the current mission.
        Assert.Equal("掌门试炼·一", Lua("mission1"));
    }
}
