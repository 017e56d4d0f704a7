/*
 * Drives the hero's screens the way a player does. Each test builds a hero through NewHero, sends
 * call and set commands with Play, then reads labels and database rows. The static helpers find
 * active components under the scene roots and look up the hero's row, arts and bag items by name,
 * so assertions read what the screens show at that moment. Gear makes equipment through a recipe
 * before it is equipped, and Said gathers every text shown by GameResult components so refusals
 * can be matched.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The character sheet and top bar, the bag, martial arts, the codex and combos, portraits.</summary>
public class HeroTests : Fresh
{
    /// <summary>
    /// Searches every scene root including inactive children, then keeps only components whose
    /// GameObject is active in the hierarchy, so hidden copies of a window are never counted.
    /// </summary>
    static T[] All<T>() where T : Component =>
        Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<T>(true)).Where(c => c.gameObject.activeInHierarchy).ToArray();
    /// <summary>
    /// Single throws unless exactly one active instance exists, which also checks that a window is
    /// open once.
    /// </summary>
    static T One<T>() where T : Component => All<T>().Single();
    static M_ZhuJue Hero => M_ZhuJue.GetEntity(0);
    /// <summary>
    /// Rows are keyed by the owner name ZhuJue plus the art's name; null means the hero does not
    /// know the art.
    /// </summary>
    static M_JSWugong Art(string name) => M_JSWugong.FindEntity(e => e.f_juesename == "ZhuJue" && e.f_wugongname == name);
    static M_XingNang Bag(string name) => M_XingNang.FindEntity(e => e.f_juesename == "ZhuJue" && e.f_daojuname == name);
    /// <summary>
    /// Joins with " | " so a test can find a message with Contains without knowing which text holds
    /// it.
    /// </summary>
    static string Said => string.Join(" | ", All<GameResult>().SelectMany(r => r.GetComponentsInChildren<Text>()).Select(t => t.text));

    /// <summary>A piece of gear made as the shops and the forge make it, put into the hero's bag.</summary>
    static M_XingNang Gear(string peiFang, int lvli = 0)
    {
        // CreateZhuangBei makes the bag row; it is then given to the hero with the bonus passed
        // in, which equipping adds to f_lvli_plus (7 for the gloves below).
        var gear = M_PeiFang.GetEntity(peiFang).CreateZhuangBei();
        gear.f_juesename = "ZhuJue";
        gear.f_lvli = lvli;
        return gear;
    }

    // ---- the sheet and the top bar ----

    [Fact]
    public void TopBarAndSheetShowTheHeroAndFollowHisChanges()
    {
        NewHero();
        var top = One<Top>();
        // Pins the start state: power 153, the age label 10 / 60 and 500 in gold.
        Assert.Equal(new[] { "欧阳峰", "153", "江湖人士", "10 / 60", "500  文" },
                     new[] { top.nameLabel.text, top.gongliLabel.text, top.menpaiLabel.text, top.oldLabel.text, top.goldLabel.text });
        Play("call ZhuJue.showWuGong", "call Top.showZhuJue");
        Assert.Equal("100", One<ZhuJue>().lvli.text);
        Assert.Equal("0 / 20", One<ZhuJue>().quanzhang.text);

        // 1500 gold is shown split as 1 贯 and 500 文, a title is placed before the name at size 28,
        // and a negative f_lvli_plus is drawn in #A0373A.
        Play("set M_ZhuJue[0].f_gold 1500", "set M_ZhuJue[0].f_chenghao 少侠", "set M_ZhuJue[0].f_lvli_plus -5", "call Top.UpdateTop", "call ZhuJue.UpdateInfo");
        Assert.Equal("1  贯   500   文", top.goldLabel.text);
        Assert.Equal("<size=28>少侠</size>  欧阳峰", top.nameLabel.text);
        Assert.Equal("<color=#A0373A>-5</color>", One<ZhuJue>().lvli_plus.text);
    }

    // ---- the bag ----

    [Fact]
    public void GearFromTheBagIsEquippedReplacedAndTakenOff()
    {
        // Reseeds to 3 before NewHero so the hero's rolled values, and the bare power below,
        // repeat on every run.
        Random.InitState(3);
        NewHero();
        Hero.f_old = 14;
        var gloves = Gear("基础拳套", 7);
        var blade = Gear("基础刀", 4);
        // Power with nothing equipped; taking the blade off must return exactly to this.
        int bare = Hero.f_gongli;

        Play("call ZhuJue.showXingNang", "call Item[基础拳套].selectItem");
        Assert.Equal("装备", One<ItemDetailWindow>().buttonlabel.text);
        // The detail text must begin with the gloves' main stat, the same f_zhushuxing the recipe
        // rolled.
        Assert.StartsWith("攻击力 " + gloves.f_zhushuxing, One<ItemDetailWindow>().desclabel.text);
        Play("call ItemDetailWindow.shiyong");
        Assert.True(gloves.f_iseuipped);
        Assert.Equal(gloves.f_zhuangbeiid, Hero.f_wuqiid);
        Assert.Equal(7, Hero.f_lvli_plus);
        Assert.True(Hero.f_gongli > bare);
        Assert.Equal(Hero.f_gongli.ToString(), One<Top>().gongliLabel.text);
        Assert.Equal("基础拳套", One<XingNang>().wuqi.nameLabel.text);

        //换一把刀：拳套卸回行囊，加成跟着换
        Play("call Item[基础刀].selectItem", "call ItemDetailWindow.shiyong");
        Assert.False(gloves.f_iseuipped);
        Assert.Equal(blade.f_zhuangbeiid, Hero.f_wuqiid);
        Assert.Equal(4, Hero.f_lvli_plus);
        // Exactly one bag item named 基础拳套 shows that the gloves went back to the list once,
        // neither lost nor doubled.
        Assert.Single(All<Item>(), i => i.textLabel.text == "基础拳套");

        // Opening the equipped slot shows the take-off label instead of the equip label.
        Play("call ZhuangBei[基础刀].showDetail");
        Assert.Equal("卸下", One<ItemDetailWindow>().buttonlabel.text);
        Play("call ItemDetailWindow.shiyong");
        // -1 marks an empty weapon slot; the bonus falls to 0 and power returns to the bare value.
        Assert.Equal(-1, Hero.f_wuqiid);
        Assert.Equal(0, Hero.f_lvli_plus);
        Assert.Equal(bare, Hero.f_gongli);
    }

    [Fact]
    public void PillsApplyAndAreSpentButNotWhenTheyWouldBeWasted()
    {
        NewHero();
        Hero.f_old = 14;
        M_GItem.GetEntity("回气丹").AddToXingNang("ZhuJue", 2);
        M_GItem.GetEntity("金疮药").AddToXingNang("ZhuJue", 1);
        M_GItem.GetEntity("大力丸").AddToXingNang("ZhuJue", 1);
        Play("call ZhuJue.showXingNang", "call XingNang.showxiaohaopin true");

        //行动力已满、身上无伤：不服用，丹药留着
        Play("call Item[回气丹].selectItem", "call ItemDetailWindow.shiyong");
        Assert.Contains("当前行动力已满，无需服用", Said);
        Play("call Item[金疮药].selectItem", "call ItemDetailWindow.shiyong");
        Assert.Contains("身上没有新的外伤，无需服用", Said);
        // Both refused pills keep their counts, so a refusal spends nothing.
        Assert.Equal(2, Bag("回气丹").f_qty);
        Assert.Equal(1, Bag("金疮药").f_qty);

        // From 5, one 回气丹 raises f_xingdongli to 8 and takes the stack from 2 to 1.
        Hero.f_xingdongli = 5;
        Play("call Item[回气丹].selectItem", "call ItemDetailWindow.shiyong");
        Assert.Equal(8, Hero.f_xingdongli);
        Assert.Equal(1, Bag("回气丹").f_qty);

        int power = Hero.f_gongli;
        Play("call Item[大力丸].selectItem", "call ItemDetailWindow.shiyong");
        // 大力丸 raises each of the four attributes from 100 to 105; the last pill removes both its
        // bag row and its list item.
        Assert.Equal(new[] { 105, 105, 105, 105 }, new[] { Hero.f_lvli, Hero.f_gengu, Hero.f_tipo, Hero.f_shenfa });
        Assert.True(Hero.f_gongli > power);
        Assert.Null(Bag("大力丸"));
        Assert.DoesNotContain(All<Item>(), i => i.textLabel.text == "大力丸");
    }

    [Fact]
    public void AManualTeachesItsArtUnlessTheHeroKnowsTooManyOrLacksMastery()
    {
        NewHero();
        Hero.f_old = 14;
        // Raising the mastery requirement to 30 makes the 罗汉拳 manual fail, since the new hero's 拳掌
        // reads 0 / 20 on the sheet.
        M_GItem.GetEntity("罗汉拳秘笈").f_xianzhi_jingtong = 30;
        M_GItem.GetEntity("罗汉拳秘笈").AddToXingNang("ZhuJue", 1);
        M_GItem.GetEntity("太极剑秘笈").AddToXingNang("ZhuJue", 1);
        Play("call ZhuJue.showXingNang", "call XingNang.showxiaohaopin true");

        Play("call Item[罗汉拳秘笈].selectItem", "call ItemDetailWindow.shiyong");
        Assert.Contains("拳掌精通未达要求，无法学会武功。", Said);
        Assert.Null(Art("罗汉拳"));

        // A limit of 2 is already filled by the hero's two starting arts; at 4 the same manual
        // succeeds.
        Hero.f_maxwugongqty = 2;
        Play("call Item[太极剑秘笈].selectItem", "call ItemDetailWindow.shiyong");
        Assert.Contains("武功数量已到达上限", Said);

        Hero.f_maxwugongqty = 4;
        Play("call Item[太极剑秘笈].selectItem", "call ItemDetailWindow.shiyong");
        // The learned art takes its weapon type and top level from the manual, and the manual
        // leaves the bag.
        Assert.Equal(BingQiType.剑, Art("太极剑").f_wugongtype);
        Assert.Equal(9, Art("太极剑").f_maxlv);
        Assert.Null(Bag("太极剑秘笈"));
    }

    // ---- martial arts ----

    [Fact]
    public void PractisingAnArtSpendsActionAndForgettingItCostsTheMarrowPill()
    {
        NewHero();
        Play("call ZhuJue.showWuGong", "call WuGongOption[长拳].showWugongDetail");
        var window = One<WuGongDetailWindow>();
        Assert.Equal("第零重（九）", window.jingjieLabel.text);
        Play("call WuGongDetailWindow.xiulian");
        // One practice gives 10 exp, leaves 9 action points and 1 in f_quanzhang; the option label
        // shows the exp out of 2700.
        Assert.Equal(10, Art("长拳").f_currentexp);
        Assert.Equal(9, Hero.f_xingdongli);
        Assert.Equal(1, Hero.f_quanzhang);
        Assert.Equal("10 / 2700", One<WuGongOption>().expLabel.text);

        //没有洗髓丹：遗忘要看广告，广告不给奖励，武功还在
        Assert.Equal("▶遗忘", window.yiwanglabel.text);
        // Declining the ad leaves the art; the forget only goes ahead through the YiWangWuGong
        // conversation once a 洗髓丹 is in the bag.
        Play("call WuGongDetailWindow.yiwang", "call GameDialogue.NoAds");
        Assert.NotNull(Art("长拳"));
        Play("call WuGongDetailWindow.close");
        M_GItem.GetEntity("洗髓丹").AddToXingNang("ZhuJue", 1);
        Play("call WuGongOption[长拳].showWugongDetail", "call WuGongDetailWindow.yiwang");
        Assert.Equal("YiWangWuGong", DialogueManager.CurrentConversation);
        // Confirming spends the pill, removes the art, puts a 长拳秘笈 in the bag and drops the count
        // to 1 of 4.
        Play("call GameDialogue.YiWangWuGong true");
        Assert.Null(Art("长拳"));
        Assert.Null(Bag("洗髓丹"));
        Assert.Equal(1, Bag("长拳秘笈").f_qty);
        Assert.Equal("武功数 1/4", One<WuGongPage>().wugongtext.text);
    }

    [Fact]
    public void PractiseReachesTheNextStageAndStopsWithoutActionPoints()
    {
        NewHero();
        var art = Art("长拳");
        // 5 exp short of the stage: the 10 from one practice reaches stage 1 and carries the extra
        // 5 over.
        art.f_currentexp = art.f_maxexp - 5;
        Play("call ZhuJue.showWuGong", "call WuGongOption[长拳].showWugongDetail", "call WuGongDetailWindow.xiulian");
        Assert.Equal(1, art.f_currentlv);
        Assert.Equal(5, art.f_currentexp);
        Assert.Equal("第一重（九）", One<WuGongDetailWindow>().jingjieLabel.text);

        // With no action points the practice is refused and exp stays at 5.
        Hero.f_xingdongli = 0;
        Play("call WuGongDetailWindow.xiulian");
        Assert.Contains("行动力不足", Said);
        Assert.Equal(5, art.f_currentexp);
    }

    // ---- combos and the codex ----

    [Fact]
    public void CombosCountTheArtsOfASectAndAStyle()
    {
        NewHero();
        Play("call ZhuJue.showWuGong");
        //长拳、吐纳心法：江湖两门（上限三门）、基础两门（一重）
        Assert.Equal(new[] { "2/3", "2/3" }, All<LianSuo>().Select(l => l.label.text));
        Play("call WuGongPage.showLianSuo");
        Assert.Equal("江湖武功不超过3门", One<LianSuoLvDesc>().descLabel.text);
        // Index 3 opens the 基础 combo; both of its stages are listed, and the three-art stage is
        // drawn at alpha 125 because the hero has only two such arts.
        Play("call LianSuo[3].showLianSuoDetail true");
        Assert.Equal(new[] { "基础武功2门", "基础武功3门" }, All<LianSuoLvDesc>().Select(d => d.descLabel.text));
        Assert.Equal(125, ((Color32)All<LianSuoLvDesc>()[1].descLabel.color).a);   // 第二重未达成
    }

    [Fact]
    public void CodexListsACombosStagesAndArtsWithTheirDetail()
    {
        NewHero();
        // The codex opens on a 少林寺 combo; showLiansuoInfo 江湖 lists that group's arts, and an art's
        // detail shows how it is obtained and its top stage rather than the hero's progress.
        Play("call GameMiddle.tuJian");
        Assert.Equal(new[] { "少林寺武功2门", "少林寺武功3门" }, All<LianSuoLvDesc>().Select(d => d.descLabel.text));
        Play("call TuJianPage.showLiansuoInfo 江湖");
        Assert.Contains(All<Item>(), i => i.textLabel.text == "长拳");
        Play("call Item[长拳].selectItem");
        Assert.Equal("入手方法：郭教头传授。", One<WuGongDetailWindow>().huodelabel.text);
        Assert.Equal("第九重", One<WuGongDetailWindow>().jingjieLabel.text);
    }

    // ---- portraits ----

    [Fact]
    public void TheHerosPortraitIsComposedOfHisFacePartsWhereverItShows()
    {
        Boot();
        // selectNan true is sent before naming, so the hero the portrait checks read is made with
        // that choice.
        Play("call ChuangJianPage.selectNan true", "set ChuangJianPage.nameField.text 欧阳峰", "call ChuangJianPage.continueGame");
        Hero.f_old = 55;
        // Overriding f_huzi at 55 checks that every portrait reads the row, not a sprite kept from
        // earlier.
        Hero.f_huzi = "hza_03";
        Play("call Top.UpdateTouXiang", "call GameDialogue.ShowZhuJueTouXiang");
        var shown = All<ZhuJueTouXiang>();
        Assert.Equal(2, shown.Length);   // 顶栏、对话
        foreach (var face in shown)
        {
            // The eight sprites are compared pairwise with the row's fields, so the order of both
            // arrays must match (beihou against f_houbei).
            Assert.Equal(new[] { Hero.f_houfa, Hero.f_qianfa, Hero.f_meimao, "hza_03", Hero.f_yifu, Hero.f_houbei, Hero.f_lianshi, Hero.f_maozi },
                         new[] { face.houfa, face.qianfa, face.meimao, face.huzi, face.yifu, face.beihou, face.lianshi, face.maozi }.Select(i => i.sprite.name));
            Assert.Equal(160, ((Color32)face.houfa.color).r);   // 五十岁后头发花白
        }

        // At 15 the beard sprite is hz_00 whatever f_huzi holds.
        Hero.f_old = 15;
        Play("call Top.UpdateTouXiang");
        Assert.Equal("hz_00", One<Top>().touxiang.huzi.sprite.name);   // 十八岁前没有胡子
    }
}
