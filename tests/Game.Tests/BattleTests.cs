using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>Fights in BattleScene as a player plays them (also for the secret realm's tests).</summary>
public abstract class Battles : Fresh
{
    /// <summary>
    /// Searches every scene root and includes inactive children, so pieces or buttons that are
    /// currently hidden are found too.
    /// </summary>
    protected static T[] All<T>() => Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<T>(true)).ToArray();
    protected static BattleLayer Layer => All<BattleLayer>().Single();
    /// <summary>
    /// The battle counts as over once the result panel is shown.
    /// </summary>
    protected static bool Over => Layer.battleResult.gameObject.activeSelf;

    /// <summary>The hero's turn as a player plays it: drag toward the nearest foe, choose the
    /// strongest move the zhenqi allows, aim the area at the foe and let go.</summary>
    protected void HeroAttacks()
    {
        // Only pieces active in the hierarchy count, both for the hero and for the foes.
        var pieces = All<QiZi>().Where(q => q.gameObject.activeInHierarchy).ToList();
        var hero = pieces.First(q => q.type == BattleJueSeType.ZhuJue).transform.localPosition;
        var foe = pieces.Where(q => q.type == BattleJueSeType.DuiShou)
            .OrderBy(q => Vector2.Distance(q.transform.localPosition, hero)).First().transform.localPosition;
        var to = foe - hero;
        // Stops 100 units short of the foe on the line from the hero. For example, hero (0,0) and
        // foe (300,0) give (200,0). A foe already within 100 leaves the hero where he stands.
        var dest = to.magnitude > 100 ? foe - to * (100 / to.magnitude) : hero;
        Play("call BattleContent.TutorPosBeginDrag", $"call BattleContent.TutorPosDrag {dest.x},{dest.y}", "call BattleContent.TutorPosEndDrag");
        // Picks the costliest move whose button is interactable. First throws if no button is
        // interactable.
        var move = All<ZhaoShiButton>().Where(b => b.button.interactable).OrderByDescending(b => b.cost).First();
        Play($"call ZhaoShiButton[{move.zhaoShi.name}].click",
             "call BattleContent.TutorAttackAreaBeginDrag", $"call BattleContent.TutorAttackAreaDrag {foe.x},{foe.y}", "call BattleContent.TutorAttackAreaEndDrag");
    }

    /// <summary>Runs the battle to its result: on the hero's turns he attacks, or rests (skip).</summary>
    protected void Fight(bool heroAttacks)
    {
        // The 2000-step bound makes a battle that never ends fail at the assert instead of hanging
        // the run.
        for (int i = 0; i < 2000 && !Over; i++)
        {
            // A hidden skip button means it is not the hero's turn, so half a second of frames
            // passes.
            if (!Layer.battleContent.skip_button.activeSelf) Play("tick 0.5");
            else if (heroAttacks) HeroAttacks();
            else Play("call BattleLayer.zhuJueSkip");
        }
        Assert.True(Over);
    }

    /// <summary>A new hero who took 郭教头's first task (else his ZhuXian1 talk reopens on every return to
    /// MainScene). Seeded: the fights, and the opponents' gear drawn at the start of the game, repeat.</summary>
    protected void Hero()
    {
        // Reseeds over the constructor's seed before NewHero, so the gear drawn at game start is
        // the same on every run.
        Random.InitState(3);
        NewHero();
        Play("call QuestDialogue.CreateZhuXianQuest 1");
    }

    /// <summary>Past the ad offer that may come before a battle (declined).</summary>
    protected void DeclineAd()
    {
        if (DialogueManager.CurrentConversation == "AD") Play("call GameDialogue.NoAds");   // declined, it does not come back
        // BattleScene must be reached whether the ad offer came or not.
        Assert.Equal("Scenes/BattleScene", Engine.CurrentScene);
    }
}

/// <summary>A battle fought to its end in BattleScene, the result applied back in MainScene.</summary>
public class BattleTests : Battles
{
    /// <summary>A spar with 唐寅 from his talk, up to BattleScene (past the ad offer, if it comes).</summary>
    void Spar()
    {
        Play("call GameDialogue.TalkStart 唐寅", "call GameDialogue.QieCuo");
        DeclineAd();
    }

    [Fact]
    public void SparWonByTheHeroRaisesClosenessBackInMainScene()
    {
        Hero();
        Play("set M_Npc[唐寅].f_tipo 30", "set M_Npc[唐寅].f_lvli 30", "set M_ZhuJue[0].f_lvli 400");
        Spar();
        var tang = M_Npc.GetEntity("唐寅");
        Fight(true);
        Assert.True(ScenesParam.battleInfo.isWin);
        Play("call BattleLayer.exitBattle");
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
        // 50 after a win. The lost spar below expects 25.
        Assert.Equal(50, tang.f_qinmidu);
        Assert.True(tang.f_hasqiecuo);
        var hero = M_ZhuJue.GetEntity(0);
        Assert.Equal(9, hero.f_xingdongli);
        Assert.True(hero.f_quanzhang > 0 && hero.f_mingsheng > 0);
        Assert.Equal("QieCuo", DialogueManager.CurrentConversation);
        Assert.True(DialogueLua.GetVariable("iswin").AsBool);
    }

    [Fact]
    public void SparLostWhenTheHeroOnlyRestsStillRaisesCloseness()
    {
        Hero();
        Spar();
        Fight(false);
        Assert.False(ScenesParam.battleInfo.isWin);
        Play("call BattleLayer.exitBattle");
        Assert.Equal(25, M_Npc.GetEntity("唐寅").f_qinmidu);
        Assert.False(DialogueLua.GetVariable("iswin").AsBool);
    }

    [Fact]
    public void AMoveTakenBackIsNotPlayedByTheNextDragOnTheGround()
    {
        Hero();
        Spar();
        while (!Layer.battleContent.skip_button.activeSelf) Play("tick 0.5");
        var move = All<ZhaoShiButton>().First(b => b.button.interactable);
        // cheXiao takes the chosen move back, so the drag on the ground that follows must not
        // attack. The turn therefore stays with the hero.
        Play($"call ZhaoShiButton[{move.zhaoShi.name}].click", "call BattleContent.cheXiao",
             "call BattleContent.TutorAttackAreaBeginDrag", "call BattleContent.TutorAttackAreaEndDrag", "tick 0.5");
        Assert.True(Layer.battleContent.skip_button.activeSelf);   // still the hero's turn
    }

    /// <summary>The hero as he stands after one strike of 唐寅's basic move (it always lands).</summary>
    static BattleJueSe HeroHitByTang(int hp, int hurtPlus = 0)
    {
        var hero = new BattleJueSe(new JueSe(M_ZhuJue.GetEntity(0)), 0, BattleJueSeType.ZhuJue, null);
        var tang = new BattleJueSe(new JueSe(M_Npc.GetEntity("唐寅")), 1, BattleJueSeType.DuiShou, null);
        hero.hp = hp;
        // Added to the hero's own value, not a replacement for it.
        hero.hurtPlus += hurtPlus;
        hero.shanBiRate = 100;
        // Each strike starts from the same seed, so two calls differ only by hp, hurtPlus or the
        // hero's arts.
        Random.InitState(5);
        tang.attack(hero, new BattleAction { destination = tang.pos, zhaoShi = tang.zhaoshi[0], attackRotation = tang.rotaion, hasTarget = true });
        return hero;
    }

    [Fact]
    public void AHitThatLeavesExactlyNothingDownsTheHero()
    {
        NewHero();
        // A huge negative hurtPlus must still leave hp at exactly 0, not below it, and the hero
        // must count as dead.
        var hero = HeroHitByTang(1, -100000);
        Assert.Equal(0, hero.hp);
        Assert.True(hero.isDead);
    }

    [Fact]
    public void YiJinJingsJinZhongZhaoTakesItsValueOffEveryHit()
    {
        NewHero();
        int plain = HeroHitByTang(1000).hp;
        var art = (M_JSWugong)M_JSWugong.GetEntity("zj_吐纳心法").Duplicate();
        art.f_name = "zj_易筋经";
        art.f_wugongname = "易筋经";
        // With the copy renamed 易筋经 in the data, the same seeded strike must take exactly 9 hp
        // less.
        Assert.Equal(plain + 9, HeroHitByTang(1000).hp);
    }
}
