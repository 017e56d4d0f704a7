/*
 * Checks the tutorial hand-offs, the options panel and ad rewards by scripting UI calls through
 * Play and then reading the conversation, Lua variables, ES2 settings and hero fields. Each test
 * starts from NewHero. Gold is counted against the 500 a new hero holds. Reward starts an ad and
 * then delivers the reward message itself.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>Tutorials, the options panel (sound, codes, new game), ad rewards.</summary>
public class OptionTests : Fresh
{
    [Fact]
    public void TheTrainingTutorialLeadsThroughTrainingAndPractiseToItsEnd()
    {
        NewHero();
        Play("call GameDialogue.StartLianGongTutor", "call ZhuJue.showHuoDong", "call HuoDongOption[练功].ClickAction",
             "call HuoDongOption[膂力].ClickAction", "call GameMiddle.Back", "call HuoDongOption[练武].ClickAction",
             "call WuGongOption.showWugongDetail", "call WuGongDetailWindow.xiulian");
        // The tutorial overlay stays up after cultivating; only closing the detail window ends it.
        Assert.True(GameTutor.isShowing());
        Play("call WuGongDetailWindow.close");
        Assert.False(GameTutor.isShowing());
    }

    [Fact]
    public void EachTutorialHandsOverWhenItEndsOrIsSkipped()
    {
        NewHero();
        // The sect is given before the tutorials, because the last one is expected to lead into
        // the sect task conversation.
        M_ZhuJue.GetEntity(0).f_menpai = MenPai.少林寺;
        Play("call GameDialogue.StartXingNangTutor", "call TutorPage.Skip");
        // Skipping leads to the same finish conversation as reaching the end.
        Assert.Equal("XingNangTutorFinish", DialogueManager.CurrentConversation);
        Play("call GameDialogue.StartDuiYouTutor", "call TutorPage.Next");
        Assert.Equal("ZhuanQianTutor", DialogueManager.CurrentConversation);
        Play("call GameDialogue.StarZhuanQianTutor", "call ZhuJue.showHuoDong");
        Assert.True(GameTutor.isShowing());
        Play("call HuoDongOption[委托].ClickAction");
        Assert.Equal("MenPaiRenWu", DialogueManager.CurrentConversation);
        Assert.False(GameTutor.isShowing());
    }

    [Fact]
    public void TheDemoBattleIsPlayedByTheBattleTutorialsPointersAndHandsBack()
    {
        NewHero();
        Play("call QuestDialogue.CreateZhuXianQuest 1", "set M_ZhuJue[0].f_old 18", "set M_ZhuJue[0].f_menpai 少林寺",
             "call GameMiddle.nextyearclick", "tick 2", "call QuestDialogue.EventMessage 战斗教学演示开始", "tick 3");
        // An active skip button in the battle UI is read as the hero's turn. Single fails unless
        // exactly one BattleContent is in the scene.
        bool heroTurn() => Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<BattleContent>()).Single().skip_button.activeSelf;
        Assert.True(GameTutor.isShowing());   // the hero's first turn: the move pointer has dragged him
        Play("call TutorPage.Next", "tick 1");
        Assert.True(heroTurn());              // aimed into the cancel zone: no move went out
        Play("call TutorPage.Next", "tick 1");
        Assert.False(heroTurn());             // aimed at the foe: the move went out
        Play("call TutorPage.Next");
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
        Assert.Equal(2, DialogueLua.GetVariable("tutor_step").AsInt);
    }

    [Fact]
    public void TheOptionsTurnMusicAndSoundOffAndStartANewGame()
    {
        NewHero();
        Play("call GameOption.ShowOption", "call GameOption.bgmClick", "call GameOption.seClick", "call GameOption.continueGame");
        Assert.False(DB.LoadES2ToBool(DBKey.BGM));
        Assert.False(DB.LoadES2ToBool(DBKey.SE));
        // continueGame closes the panel by deactivating its node.
        Assert.False(Engine.SceneObjects.SelectMany(x => x.GetComponentsInChildren<GameOption>()).Single().node.activeSelf);
        // The new-game path runs through the end dialogue and the game-over window; the eight
        // ticks come before the window is closed.
        Play("call GameOption.ShowOption", "call GameOption.newGameClick", "call GameDialogue.NewGameEnd", "tick 8", "call GameOverWindow.close");
        Assert.Equal("Scenes/StartScene", Engine.CurrentScene);
        // Age 10 is the fresh hero's age, and BGM stays off, so the sound settings survive a new
        // game.
        Assert.Equal(10, M_ZhuJue.GetEntity(0).f_old);
        Assert.False(DB.LoadES2ToBool(DBKey.BGM));
    }

    [Fact]
    public void ACodeIsRedeemedOnceAndOnlyFromFourteen()
    {
        NewHero();
        var hero = M_ZhuJue.GetEntity(0);
        // A new hero is 10, so this first redemption gives nothing and gold stays at 500.
        Play("call GameOption.ShowOption", "set GameOption.cdkeyField.text XINSHOU", "call GameOption.codeClick");
        Assert.Equal(500, hero.f_gold);
        hero.f_old = 14;
        // The field still holds XINSHOU, so at 14 the same click redeems it for +500 gold and two
        // 回气丹.
        Play("call GameOption.codeClick");
        Assert.Equal(1000, hero.f_gold);
        Assert.Equal(2, M_XingNang.FindEntity(x => x.f_juesename.Equals("ZhuJue") && x.f_daojuname.Equals("回气丹")).f_qty);
        // A repeat of the same code and an unknown code both leave gold at 1000.
        Play("set GameOption.cdkeyField.text XINSHOU", "call GameOption.codeClick", "set GameOption.cdkeyField.text NOSUCHCODE", "call GameOption.codeClick");
        Assert.Equal(1000, hero.f_gold);
    }

    [Fact]
    public void AnAdButtonPlaysTheAdButOnlyTheServicesCallbackRewards()
    {
        NewHero();
        var hero = M_ZhuJue.GetEntity(0);
        Play("call Top.AdGold");
        Assert.Equal("AD", DialogueManager.CurrentConversation);
        // The ad is played without a reward message. No gold is added, Ads.OK stays false and the
        // loading view is hidden, but ads_银两's f_value still goes to 1.
        Play("call GameDialogue.PlayAds", "tick 5");   // the ad service's stand-in answers: no reward
        Assert.Equal(500, hero.f_gold);
        Assert.False(Ads.OK);
        Assert.False(Engine.SceneObjects.Single(go => go.name == "Ads").GetComponent<Ads>().Loading.activeSelf);
        Assert.Equal(1, M_Ads.GetEntity("ads_银两").f_value);
        Assert.Null(M_Ads.FindEntity(x => x.f_iscurrent));
        Play("call Top.AdGold");
        Reward();
        // The expected reward is DiWei.记名弟子.GetAdsGold() on top of 500, and f_value reaches 2.
        Assert.Equal(500 + DiWei.记名弟子.GetAdsGold(), hero.f_gold);
        Assert.Equal(2, M_Ads.GetEntity("ads_银两").f_value);
    }

    /// <summary>Plays the offered ad and answers it with the reward at once, before the stand-in's answer.</summary>
    void Reward()
    {
        Program.Command("call GameDialogue.PlayAds");
        // 给用户发放奖励 is the message this test sends as the reward callback.
        Play("call Ads.ReturnInfo 给用户发放奖励");
    }

    [Fact]
    public void AnAdIsOfferedOnlyWhileItCanStillReward()
    {
        NewHero();
        // An action-points ad does not open the AD conversation for this hero.
        Play("call Top.AdXingDongLi");
        Assert.NotEqual("AD", DialogueManager.CurrentConversation);
        // Declining with NoAds leaves no ad marked current.
        Play("call Top.AdGold", "call GameDialogue.NoAds");
        Assert.Null(M_Ads.FindEntity(x => x.f_iscurrent));
        // Three rewarded plays of the gold ad use it up; after them the button opens no
        // conversation.
        for (int i = 0; i < 3; i++)
        {
            Play("call Top.AdGold");
            Reward();
        }
        // This closes whatever the last Reward left open, so the null below comes from the offer
        // being refused.
        DialogueManager.StopConversation();
        Play("call Top.AdGold");
        Assert.Null(DialogueManager.CurrentConversation);
    }
}
