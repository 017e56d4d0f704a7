/*
 * Tests for the yearly advance: the age-driven story conversations, sect entry and promotion, sect
 * tasks, NPC weapon buying, death at the maximum age, random events and the sect leader's policy.
 * Each test starts from the Fresh base, builds a hero through Hero or InSect, drives the game with
 * Play command strings, then asserts on entity fields and DialogueLua variables. Most assertions
 * check DialogueManager.CurrentConversation, because each stage of a year opens a named
 * conversation.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using Xunit;

/// <summary>The year advance, the random events it picks, the sect leader.</summary>
public class YearTests : Fresh
{
    static M_ZhuJue Zhu => M_ZhuJue.GetEntity(0);
    static string Conversation => DialogueManager.CurrentConversation;

    /// <summary>
    /// Both steps run together here; nextyearclick alone opens a confirmation or result
    /// conversation instead, as the later tests show.
    /// </summary>
    void NextYear() => Play("call GameMiddle.nextyearclick", "tick 2");

    /// <summary>A new hero (a man), the main story taken.</summary>
    void Hero()
    {
        Boot();
        Play("call ChuangJianPage.selectNan true", "set ChuangJianPage.nameField.text 欧阳峰", "call ChuangJianPage.continueGame",
             "call QuestDialogue.CreateZhuXianQuest 1");
    }

    /// <summary>A new hero of the given age in 少林寺 (joined as the option at 13 does), no conversation open.</summary>
    void InSect(int old, string diwei = "记名弟子")
    {
        Hero();
        Play("call GameDialogue.SelectMenPai 少林寺", "call GameDialogue.MenPaiRenWuEnd",
             "set M_ZhuJue[0].f_old " + old, "set M_ZhuJue[0].f_diwei " + diwei);
        // Any conversation still open from sect entry is closed, so the next NextYear or dialogue
        // call starts from no conversation.
        DialogueManager.StopConversation();
    }

    [Fact]
    public void YearsRunFromTheQuizThroughTheSectChoiceToTheSectMeeting()
    {
        Hero();
        NextYear();
        Assert.Equal("KaiJuWenDa", Conversation);
        // Picking 膂力 in the opening quiz and ending it should give an 11-year-old with 115 f_lvli.
        Play("call GameDialogue.StartQuestionSelect 膂力", "call GameDialogue.StartQuestionEnd");
        Assert.Equal(11, Zhu.f_old);
        Assert.Equal(115, Zhu.f_lvli);
        NextYear();
        NextYear();
        NextYear();
        // Three more years from 11 bring the sect choice, and joining with ToNextYear leaves the
        // hero at 14.
        Assert.Equal("XuanZeMenPai", Conversation);
        Play("call GameDialogue.choseMenPai 少林寺", "call GameDialogue.SelectMenPai 少林寺", "call GameDialogue.ToNextYear", "tick 2");
        Assert.Equal(14, Zhu.f_old);
        Assert.Equal(MenPai.少林寺, Zhu.f_menpai);
        Assert.Equal(DiWei.记名弟子, Zhu.f_diwei);
        NextYear();
        Assert.Equal("MenPaiRenWu", Conversation);
        Assert.Equal(15, Zhu.f_old);
    }

    [Fact]
    public void TheSectChoiceRefusesWhomTheSectsRulesOut()
    {
        Hero();
        // Each check re-runs choseMenPai and reads the canjiaru Lua flag it leaves behind, so one
        // hero can be tested against several sects in turn.
        bool CanJoin(string menpai)
        {
            Play("call GameDialogue.choseMenPai " + menpai);
            return DialogueLua.GetVariable("canjiaru").AsBool;
        }
        Assert.True(CanJoin("少林寺"));
        Assert.False(CanJoin("古墓派"));
        Assert.True(CanJoin("武当派"));
        // A negative f_xiayi turns 武当派 from accepting to refusing, while 丐帮 still accepts.
        Play("set M_ZhuJue[0].f_xiayi -1");
        Assert.False(CanJoin("武当派"));
        Assert.True(CanJoin("丐帮"));
    }

    [Fact]
    public void EnoughContributionPromotesAndAnUnfinishedTaskCostsContribution()
    {
        InSect(15);
        // With 100 f_gongxian the year should promote 记名弟子 to 入门弟子 and put 罗汉拳秘笈 in the hero's
        // bag.
        Play("set M_ZhuJue[0].f_gongxian 100");
        NextYear();
        Assert.Equal("MenPaiShengJi", Conversation);
        Assert.Equal(DiWei.入门弟子, Zhu.f_diwei);
        Assert.NotNull(M_XingNang.FindEntity(e => e.f_juesename == "ZhuJue" && e.f_daojuname == "罗汉拳秘笈"));
        Play("call GameDialogue.NextYearDialogue 2");
        Assert.Equal("MenPaiRenWu", Conversation);
        Assert.False(string.IsNullOrEmpty(DialogueLua.GetVariable("menpai_renwu1").AsString));
        Play("call GameDialogue.GetFengLu");
        // The expected f_gold after GetFengLu is written as 500 plus 200, a total of 700.
        Assert.Equal(500 + 200, Zhu.f_gold);
        // Gathering tasks are random, so 30 are drawn and at least one must mention 金银花.
        Assert.Contains(Enumerable.Range(0, 30).Select(_ => QM_CaiJi.getRenWu()), t => t.Contains("金银花"));   // 少林寺 gathers herbs too, not hides

        // Setting menpai_renwu_index0 to 1 before SelectMenPaiQuest 0 picks the task, and
        // MenPaiRenWuEnd leaves it open and unfinished.
        Play("lua menpai_renwu_index0 1", "call QuestDialogue.SelectMenPaiQuest 0", "call GameDialogue.MenPaiRenWuEnd");
        Assert.NotNull(M_RenWu.FindEntity(r => r.f_missiontype == MissionType.门派任务 && !r.f_isfinish));
        Play("call GameMiddle.nextyearclick");
        Assert.Equal("ConfirmNextYear", Conversation);
        // The unfinished task leads from ConfirmNextYear through NextYear2 to NoComplete, and
        // f_gongxian must end below 100.
        Play("call GameDialogue.NextYear2");
        Assert.Equal("NoComplete", Conversation);
        Assert.True(Zhu.f_gongxian < 100);

        // a sect with no tasks of its own offers the shared ones
        Play("set M_ZhuJue[0].f_menpai 五毒教", "set M_ZhuJue[0].f_diwei 护法");
        // Task offers are random, so ten draws are checked, each from a stopped conversation; none
        // of the four offered indices may be 6 or 8.
        for (int n = 0; n < 10; n++)
        {
            DialogueManager.StopConversation();
            Play("call GameDialogue.NextYearDialogue 3");
            Assert.Equal("MenPaiRenWu", Conversation);
            Assert.All(Enumerable.Range(0, 4), i => Assert.DoesNotContain(DialogueLua.GetVariable("menpai_renwu_index" + i).AsInt, new[] { 6, 8 }));
        }
    }

    [Fact]
    public void AProductionTaskHandsOutTheBlueprintOfARecipeNotYetLearned()
    {
        InSect(16, "入室弟子");
        Play("set M_ZhuJue[0].f_duanzao 1", "set M_ZhuJue[0].f_liandan 1", "set M_ZhuJue[0].f_caifeng 1");
        // At most ten tries, stopping once any 图纸 is in the bag, since index 4 only sometimes
        // yields a blueprint.
        for (int i = 0; i < 10 && M_XingNang.FindEntity(e => e.f_type == ItemType.图纸) == null; i++)
            Play("call GameDialogue.NextYearDialogue 3", "lua menpai_renwu_index0 4", "call QuestDialogue.SelectMenPaiQuest 0");
        var blueprint = M_XingNang.FindEntity(e => e.f_juesename == "ZhuJue" && e.f_type == ItemType.图纸);
        // The blueprint's item names a recipe through f_usestring, and that recipe must not be
        // learned yet.
        Assert.False(M_PeiFang.GetEntity(M_GItem.GetEntity(blueprint.f_daojuname).f_usestring).f_islearned);
        Assert.NotNull(M_RenWu.FindEntity(r => r.f_questtype == QuestType.门派_生产));
    }

    [Fact]
    public void NpcsArmedBelowTheirRankBuyABetterWeaponAtTheYearEnd()
    {
        InSect(15);
        ItemRare Weapon(M_Npc n) => M_XingNang.FindEntity(e => e.f_zhuangbeiid == n.f_wuqingid).f_rare;
        // Only ordinary NPCs with an area whose weapon rarity is below the rarity for their
        // f_dengji are followed; the test relies on ItemRare being ordered.
        var npcs = M_Npc.FindEntities(n => n.f_type == JueSeType.普通 && !string.IsNullOrEmpty(n.f_area) && Weapon(n) < n.f_dengji.GetZhuangBeiRare());
        var before = npcs.ToDictionary(n => n.f_name, Weapon);
        // 100000 gold for each keeps price from blocking a purchase over the two years.
        npcs.ForEach(n => n.f_gold = 100000);
        NextYear();
        DialogueManager.StopConversation();
        NextYear();
        // At least one of them, not every one, must hold a rarer weapon than before.
        Assert.Contains(npcs, n => Weapon(n) > before[n.f_name]);

        // one who lost his weapon gets a new one, even when no shop's chance comes up
        var unarmed = npcs[0];
        M_XingNang.FindEntity(e => e.f_zhuangbeiid == unarmed.f_wuqingid).Delete();
        // Zero f_chuxianjilv on every shop shows the replacement weapon does not depend on a shop
        // appearing.
        M_Shop.ForEachEntity(s => s.f_chuxianjilv = 0);
        DialogueManager.StopConversation();
        NextYear();
        // A weapon must exist again under the old f_wuqingid and belong to that NPC.
        Assert.Equal(unarmed.f_name, M_XingNang.FindEntity(e => e.f_zhuangbeiid == unarmed.f_wuqingid).f_juesename);
    }

    [Fact]
    public void TheYearEndsTheLifeAtTheMaximumAge()
    {
        // A 59-year-old with f_maxold 60 reaches 60 in one year, and the year opens GameOver.
        InSect(59);
        Assert.Equal(60, Zhu.f_maxold);
        NextYear();
        Assert.Equal(60, Zhu.f_old);
        Assert.Equal("GameOver", Conversation);
    }

    [Fact]
    public void TheYearPicksARandomEventAndGoesOnToTheSectMeetingWhenItEnds()
    {
        InSect(24);
        // An f_event_percent of 1000 and a fixed seed of 3 make an event come up and keep the pick
        // repeatable.
        Play("set M_ZhuJue[0].f_event_percent 1000");
        UnityEngine.Random.InitState(3);
        NextYear();
        Assert.StartsWith("Event_", Conversation);
        // Exactly one event is recorded in f_event_list, and ending it with 结束 moves on to
        // MenPaiRenWu.
        Assert.Single(Zhu.f_event_list);
        Play("call QuestDialogue.EventMessage 结束");
        Assert.Equal("MenPaiRenWu", Conversation);
    }

    [Fact]
    public void EventsFindWhatTheyOfferForHeroesWithAndWithoutAWeapon()
    {
        InSect(25);
        // no weapon yet (a forging hero): production help picks a weapon type, not the ore in the bag
        M_GItem.GetEntity("铁矿石").AddToXingNang("ZhuJue", 2);
        Play("set M_ZhuJue[0].f_liandan 4", "set M_ZhuJue[0].f_caifeng 4");
        GameEvent.TestEvent(Events.帮忙生产);
        Assert.Equal("Event_BangMangShengChan", Conversation);

        // with gloves on, iron ore makes neither gloves nor armour; rabbit skins make both
        var glove = M_PeiFang.GetEntity("基础拳套").CreateZhuangBei();
        glove.f_juesename = "ZhuJue";
        Zhu.f_wuqiid = glove.f_zhuangbeiid;
        // With only iron ore and gloves equipped the production-item event has chance 0; adding 兔皮
        // raises it to 30.
        Assert.Equal(0, Events.生产道具.GetPetcent());
        M_GItem.GetEntity("兔皮").AddToXingNang("ZhuJue", 2);
        Assert.Equal(30, Events.生产道具.GetPetcent());
        GameEvent.TestEvent(Events.生产道具);
        Assert.Contains(DialogueLua.GetVariable("itemname").AsString, new[] { "基础拳套", "基础防具" }.Select(n => M_GItem.GetEntity(n).f_chnname));

        // gathering help for a hero of gathering level 1 gives a third-rank material
        Play("set M_ZhuJue[0].f_wakuang 1", "set M_ZhuJue[0].f_caiyao 1", "set M_ZhuJue[0].f_dalie 1");
        GameEvent.TestEvent(Events.帮忙采集);
        Play("call QuestDialogue.EventMessage 结果");
        Assert.Contains(M_XingNang.FindEntities(e => e.f_juesename == "ZhuJue"), e => e.f_rare == ItemRare.三阶);

        // an injured hero is given a drug for that kind of injury
        EventResult.Begin();
        ShangBing.AddShangBing();
        var injury = M_ShangBing.GetEntity(0).f_type.ToString();
        // f_xiayi and f_mingsheng of 50 are set before the 赠药 event is tested.
        Play("set M_ZhuJue[0].f_xiayi 50", "set M_ZhuJue[0].f_mingsheng 50");
        GameEvent.TestEvent(Events.赠药);
        Play("call QuestDialogue.EventMessage 收下丹药");
        Assert.Contains(M_XingNang.FindEntities(e => e.f_juesename == "ZhuJue" && e.f_type == ItemType.丹药),
            e => M_GItem.GetEntity(e.f_daojuname).f_usetype.ToString().Contains(injury));

        // a quiz offers a prize of the asker's taste even when no shop's chance comes up
        M_Shop.ForEachEntity(s => s.f_chuxianjilv = 0);
        GameEvent.TestEvent(Events.考棋艺);
        Assert.Equal("Event_KaoQiYi", Conversation);
        Assert.Equal(ItemType.棋谱, M_GItem.FindEntity(e => e.f_chnname == DialogueLua.GetVariable("itemname").AsString).f_type);
    }

    [Fact]
    public void TheLeaderSetsAPolicyDrawsTheSalaryAndSeesItsResultNextYear()
    {
        InSect(15, "掌门");
        NextYear();
        Assert.Equal("ZhangMenFangZhen", Conversation);
        Assert.Equal("扩大规模", DialogueLua.GetVariable("fangzhen0").AsString);
        Play("call QuestDialogue.SelectMenPaiFangZhen 0");
        var info = M_MenPaiInfo.GetEntity(0);
        Assert.Equal(FangZhen.扩大规模, info.f_fangzhen);
        int gold = Zhu.f_gold;
        Play("call GameDialogue.GetFengLu", "call GameDialogue.MenPaiRenWuEnd");
        // The salary is 3000 times one plus f_fenglu, rounded; an f_fenglu of 0.1 would add 3300.
        Assert.Equal(gold + UnityEngine.Mathf.RoundToInt(3000 * (1 + info.f_fenglu)), Zhu.f_gold);

        Play("call GameMiddle.nextyearclick");
        Assert.Equal("MenPaiChengGuo", Conversation);
        // After one year under 扩大规模 the sect reaches f_lv 2.
        Assert.Equal(2, info.f_lv);
        Play("call GameDialogue.ToNextYear", "tick 2");
        Assert.Equal("ZhangMenFangZhen", Conversation);
        // Two years from 15 give 17, and the next policy choice has a non-empty third option.
        Assert.Equal(17, Zhu.f_old);
        Assert.NotEqual("", DialogueLua.GetVariable("fangzhen2").AsString);
    }
}
