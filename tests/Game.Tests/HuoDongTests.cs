/*
 * Covers the activities page and the goals. Hero20 ages a new 少林寺 hero to 20 through the year-end
 * flow, and tests then gather, forge, trade and take commissions with Play commands. They check
 * bag quantities, gold and action points. Qty adds up every bag row the hero has for an item,
 * giving 0 when there is none. Forge is the shared command path to the 基础刀 recipe.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Activities (training, gathering, producing, shops, commissions) and goals with titles.</summary>
public class HuoDongTests : Fresh
{
    /// <summary>A sect's hero who has just turned 20: gathering, producing, shops and commissions open, the cities too.</summary>
    M_ZhuJue Hero20()
    {
        NewHero();
        var hero = M_ZhuJue.GetEntity(0);
        hero.f_old = 19;
        hero.f_menpai = MenPai.少林寺;
        // Seeded after NewHero so the year change rolls the same values each run; tick 3 lets its
        // frames finish before the age is checked.
        Random.InitState(20);
        Play("call GameMiddle.nextyearclick", "tick 3", "call Top.showZhuJue");
        Assert.Equal(20, hero.f_old);
        // Gold is set back to 500 after the year change so the price arithmetic below starts from
        // a known sum.
        hero.f_gold = 500;
        return hero;
    }

    static int Qty(string item) =>
        M_XingNang.FindEntities(x => x.f_juesename.Equals("ZhuJue") && x.f_daojuname.Equals(item)).Sum(x => x.f_qty);

    static readonly string[] Forge =
        { "call Top.showZhuJue", "call ZhuJue.showHuoDong", "call HuoDongOption[生产].ClickAction", "call HuoDongOption[锻造].ClickAction",
          "call ToggleButton[刀剑].click true", "call Item[基础刀].selectItem" };

    [Fact]
    public void TrainMineAndForgeFromTheActivitiesPage()
    {
        var hero = Hero20();
        // Reseeding to 1 fixes the training roll: 膂力 goes from 100 to somewhere in 121..130.
        Random.InitState(1);
        Play("call ZhuJue.showHuoDong", "call HuoDongOption[练功].ClickAction", "call HuoDongOption[膂力].ClickAction");
        Assert.InRange(hero.f_lvli, 121, 130);
        Play("call Top.showZhuJue", "call ZhuJue.showHuoDong", "call HuoDongOption[采集].ClickAction", "call HuoDongOption[挖矿].ClickAction",
             "call HuoDongOption[牛家村].ClickAction", "call GameDialogue.SelectCaiLiao 1", "call GameDialogue.ConfirmCaiJi");
        int ore = Qty("铁矿石");
        // Gathering at 牛家村 with material 1 yields 2 to 4 ore; forging uses 2 of them, and after
        // training, gathering and forging the hero has 7 action points.
        Assert.InRange(ore, 2, 4);
        Play(Forge);
        Play("call ShengchanWindow.shengchan");
        Assert.Equal(ore - 2, Qty("铁矿石"));
        Assert.Equal(1, Qty("基础刀"));
        Assert.Equal(7, hero.f_xingdongli);
    }

    [Fact]
    public void NoGatheringAboveTheTeamsLevelNoTrainingWithoutActionPointsNoForgingWithoutOre()
    {
        var hero = Hero20();
        Play("call ZhuJue.showHuoDong", "call HuoDongOption[采集].ClickAction", "call HuoDongOption[挖矿].ClickAction",
             "call HuoDongOption[牛家村].ClickAction", "call GameDialogue.SelectCaiLiao 2");
        // Material 2 is above the team's level, so the Lua flag fuhecaijizizhi is false.
        Assert.False(DialogueLua.GetVariable("fuhecaijizizhi").AsBool);
        hero.f_xingdongli = 0;
        Play("call Top.showZhuJue", "call ZhuJue.showHuoDong", "call HuoDongOption[练功].ClickAction", "call HuoDongOption[膂力].ClickAction");
        // At zero action points the training changes nothing and 膂力 stays at 100.
        Assert.Equal(100, hero.f_lvli);
        Play(Forge);
        var window = Engine.SceneObjects.SelectMany(x => x.GetComponentsInChildren<ShengchanWindow>()).Single();
        // With no ore the produce button is not interactable.
        Assert.False(window.shengchanButton.interactable);
    }

    [Fact]
    public void AShopSellsWhatTheHeroCanPayForAndBuysBack()
    {
        var hero = Hero20();
        Play("call ZhuJue.showHuoDong", "call HuoDongOption[买卖].ClickAction", "call HuoDongOption[药王庄].ClickAction",
             "call GameDialogue.MaiMai", "call Item[金疮药].selectItem", "call JiaoYiWindow.maimaiconfirm");
        // The price is whatever the purchase took from the 500.
        int price = 500 - hero.f_gold;
        Assert.True(price > 0);
        Assert.Equal(1, Qty("金疮药"));
        hero.f_gold = 10;
        // At 10 gold the 活血丹 purchase is refused: gold and quantity stay as they were.
        Play("call Item[活血丹].selectItem", "call JiaoYiWindow.maimaiconfirm");
        Assert.Equal(10, hero.f_gold);
        Assert.Equal(0, Qty("活血丹"));
        Play("call ToggleButton[卖出].click true", "call Item[金疮药].selectItem", "call JiaoYiWindow.maimaiconfirm");
        Assert.Equal(0, Qty("金疮药"));
        // Selling back pays something but less than the price: gold lands in 11..10 + price - 1.
        Assert.InRange(hero.f_gold, 11, 10 + price - 1);
    }

    [Fact]
    public void AnAgencyGivesACommissionOfItsKind()
    {
        Hero20();
        Play("call ZhuJue.showHuoDong", "call HuoDongOption[委托].ClickAction", "call HuoDongOption[六扇门].ClickAction",
             "call QuestDialogue.SelectWeiTuoNanDu 0");
        // The 六扇门 agency at difficulty 0 gives a 委托任务 quest of type 抓捕 raised by 孙白发.
        var quest = M_RenWu.FindEntity(x => x.f_missiontype.Equals(MissionType.委托任务));
        Assert.Equal(QuestType.抓捕, quest.f_questtype);
        Assert.Equal("孙白发", quest.f_faqijuese);
    }

    [Fact]
    public void ASectProductionTaskAsksForWhatTheMatchingCraftCanMake()
    {
        NewHero();
        var hero = M_ZhuJue.GetEntity(0);
        hero.f_diwei = DiWei.入室弟子;
        hero.f_liandan = 1;
        var tasks = new HashSet<string>();
        // Seeds 0..99 each yield one task string; with f_liandan at 1, some must ask for 续命丹 and
        // none for 皮甲.
        for (int i = 0; i < 100; i++)
        {
            Random.InitState(i);
            tasks.Add(QM_ShengChan.getRenWu());
        }
        Assert.Contains(tasks, t => t.Contains("续命丹"));
        Assert.DoesNotContain(tasks, t => t.Contains("皮甲"));
    }

    [Fact]
    public void AReachedGoalPaysAndTheNextGoalTakesItsPlace()
    {
        var hero = Hero20();
        // Two ore are what one 基础刀 uses, so forging succeeds without gathering.
        M_GItem.GetEntity("铁矿石").AddToXingNang("ZhuJue", 2);
        Play(Forge);
        Play("call ShengchanWindow.shengchan", "call ShengchanWindow.close", "call GameMiddle.muBiao", "call MuBiaoOption[生产武器].getReward");
        // The reward takes gold from 500 to 1000, finishes 生产武器1 and makes 生产武器2 current.
        Assert.Equal(1000, hero.f_gold);
        Assert.True(M_MuBiao.GetEntity("生产武器1").f_isfinish);
        Assert.True(M_MuBiao.GetEntity("生产武器2").f_iscurrent);
    }

    [Fact]
    public void ATitleGoalLetsTheHeroPickATitleAndTakeItOff()
    {
        NewHero();
        var hero = M_ZhuJue.GetEntity(0);
        // Turning 地位1 off and making 地位3 current and claimable lets the title reward run without
        // reaching the rank.
        M_MuBiao.GetEntity("地位1").f_iscurrent = false;
        var goal = M_MuBiao.GetEntity("地位3");
        goal.f_iscurrent = goal.f_canget = true;
        goal.f_value = 1;
        Play("call GameMiddle.muBiao", "call MuBiaoOption[嫡传弟子].getReward");
        Assert.Equal("ChoseChengHao", DialogueManager.CurrentConversation);
        Play("call GameDialogue.SelectChengHao 0");
        var title = M_ChengHao.FindEntity(x => x.f_isget);
        Assert.Equal(title.f_name, hero.f_chenghao);
        // The chosen title's value must equal the sum of the four bonus fields.
        Assert.Equal(title.f_value, hero.f_lvli_plus + hero.f_genfu_plus + hero.f_tipo_plus + hero.f_shenfa_plus);
        Play("call MuBiaoPage.showChengHaoWindow", "call ToggleButton[无].click true");
        // Choosing 无 sets the title to an empty string.
        Assert.Equal("", hero.f_chenghao);
    }
}
