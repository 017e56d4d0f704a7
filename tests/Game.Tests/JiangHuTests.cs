/*
 * Plays the map and NPC actions end to end. Adult makes a 武当派 hero of 20. Visit opens the sect
 * page or a region of the map and can talk to a chosen NPC. FightToTheEnd carries a battle from
 * BattleScene back to MainScene. Assertions read labels, the DialogueLua variables the dialogue
 * code sets, and rows such as closeness, team membership and gold. The helpers search all scene
 * roots, including inactive objects; Npcs keeps only active entries.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The map and its regions, talking to NPCs and acting on them, the team.</summary>
public class JiangHuTests : Fresh
{
    /// <summary>
    /// This helper keeps inactive components as well, so callers filter by activeInHierarchy where
    /// it matters.
    /// </summary>
    static T[] All<T>() => Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<T>(true)).ToArray();
    static string[] Npcs => All<DiQuNPC>().Where(n => n.gameObject.activeInHierarchy).Select(n => n.nameLabel.text).ToArray();
    /// <summary>
    /// Single fails unless exactly one result is shown; the texts under its back object are joined
    /// with |.
    /// </summary>
    static string Result => string.Join("|", All<GameResult>().Single().back.GetComponentsInChildren<Text>().Select(t => t.text));
    static LuaValue Lua(string name) => DialogueLua.GetVariable(name);
    static M_ZhuJue Hero => M_ZhuJue.GetEntity(0);
    static M_Npc Npc(string name) => M_Npc.GetEntity(name);
    static M_XingNang Bag(string item) => M_XingNang.FindEntity(x => x.f_juesename == "ZhuJue" && x.f_daojuname == item);

    /// <summary>A hero of 武当派 who has just turned 20: the year's own code unlocks the map
    /// (郭教头 left the team at 13).</summary>
    void Adult()
    {
        Random.InitState(1);
        NewHero();
        // Runs in order: the sect is chosen, 郭教头 leaves the team and age is set to 19, then
        // ToNextYear and tick 2 bring the age to 20.
        Play("call GameDialogue.SelectMenPai 武当派", "set M_Npc[郭教头].f_isteammate false", "set M_ZhuJue[0].f_old 19",
             "call GameDialogue.ToNextYear", "tick 2");
        Assert.Equal(20, Hero.f_old);
    }

    /// <summary>Talks to an NPC where he stands, as a player does: his sect's hall or a region of the map.</summary>
    void Visit(string diDian, string quYu, string npc = null)
    {
        // 武当山 is reached through the sect page; every other place goes through the map and then
        // needs showDiQu to open it.
        Play(diDian == "武当山" ? "call ZhuJue.showMenPai" : "call ZhuJue.showJiangHu");
        if (diDian != "武当山") Play("call JiangHuPage.showDiQu " + diDian);
        Play($"call QuYu[{quYu}].gotoQuyu true");
        // Without an npc the talk is with whoever speaks first when the region opens.
        if (npc != null) Play($"call DiQuNPC[{npc}].talk");
    }

    void Leave() => Play("call Top.showZhuJue");

    /// <summary>A battle begun from a talk: past the ad offer, the hero rests until it ends, then returns.</summary>
    void FightToTheEnd()
    {
        // An AD conversation may come before the battle; declining it is what leads to
        // BattleScene.
        if (DialogueManager.CurrentConversation == "AD") Play("call GameDialogue.NoAds");
        Assert.Equal("Scenes/BattleScene", Engine.CurrentScene);
        var layer = All<BattleLayer>().Single();
        // Capped at 500 rounds so a battle that never shows its result fails instead of hanging;
        // each round skips the hero's turn when the skip button shows, otherwise ticks 0.5.
        for (int i = 0; i < 500 && !layer.battleResult.gameObject.activeSelf; i++)
            Play(layer.battleContent.skip_button.activeSelf ? "call BattleLayer.zhuJueSkip" : "tick 0.5");
        Play("call BattleLayer.exitBattle");
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
    }

    [Fact]
    public void MapLeadsToTheSectAndTheRegionsAndTheirNpcs()
    {
        Adult();
        Play("call ZhuJue.showMenPai");
        Assert.Equal("武当山", All<DiQuPage>().Single().title.text);
        Play("call QuYu[紫霄大殿].gotoQuyu true");
        Assert.Contains("张三丰", Npcs);
        Assert.Equal("宋远桥", GameDialogue.Npc.f_name);    //殿里的管事人先开口
        Assert.Equal("Start", DialogueManager.CurrentConversation);

        Leave();
        Play("call ZhuJue.showJiangHu", "call JiangHuPage.showDiQu 洛阳", "call QuYu[河洛客栈].gotoQuyu true");
        Assert.Equal("洛阳", All<DiQuPage>().Single().title.text);
        Assert.Contains("沈醉", Npcs);
        Assert.Equal("河洛掌柜", GameDialogue.Npc.f_name);
        // Entering the inn sets f_isshangren; talking to 沈醉 then makes 酒客 the current NPC, and
        // StartWord mentions 暗器.
        Assert.True(Lua("f_isshangren").AsBool);
        Play("call DiQuNPC[沈醉].talk");
        Assert.Equal("酒客", GameDialogue.Npc.f_name);
        Assert.Contains("暗器", Lua("StartWord").AsString);
    }

    [Fact]
    public void RegionsOfTheMapStayLockedBeforeTwenty()
    {
        NewHero();
        Play("call ZhuJue.showJiangHu", "call JiangHuPage.showDiQu 洛阳");
        // Before 20 every region's name shows ?? and entering the first one lists no NPCs.
        Assert.All(All<QuYu>(), q => Assert.Equal("??", q.nameLabel.text));
        Play("call QuYu[0].gotoQuyu true");
        Assert.Empty(Npcs);
    }

    [Fact]
    public void ShopTradeGiftDetailsAndCommission()
    {
        Adult();
        Visit("洛阳", "河洛客栈");
        Play("call GameDialogue.MaiMai", "call Item[大红袍].selectItem", "call JiaoYiWindow.maimaiconfirm",
             "call Item[碧螺春].selectItem", "call JiaoYiWindow.maimaiconfirm");
        // Two purchases from 500 gold cost 360 and 40.
        Assert.Equal(500 - 360 - 40, Hero.f_gold);
        Play("call ToggleButton[卖出].click true", "call Item[碧螺春].selectItem", "call JiaoYiWindow.maimaiconfirm", "call JiaoYiWindow.close");
        // Selling the 碧螺春 back returns 9, leaving 109 gold.
        Assert.Equal(100 + 9, Hero.f_gold);
        Assert.Null(Bag("碧螺春"));

        //宋远桥喜欢三阶以上的茶
        Leave();
        Visit("武当山", "紫霄大殿");
        Play("call GameDialogue.SongLi", "call Item[大红袍].selectItem");
        Assert.Equal("SongLi", DialogueManager.CurrentConversation);
        Play("call GameDialogue.SongLiConfirm");
        // The 大红袍 gift takes 宋远桥's closeness from 0 to 50 and leaves the bag.
        Assert.Equal(50, Npc("宋远桥").f_qinmidu);
        Assert.Null(Bag("大红袍"));

        Play("call GameDialogue.JiaoYi");
        // The same talk opens a trade window holding at least one item, then his detail window,
        // then the 锻造 production window.
        Assert.NotEmpty(All<JiaoYiWindow>().Single().itemnode.GetComponentsInChildren<Item>());
        Play("call JiaoYiWindow.close", "call GameDialogue.showNPCDetail");
        Assert.Equal("宋远桥", All<NPCDetailWindow>().Single().namelable.text);
        Play("call NPCDetailWindow.close", "call GameDialogue.ShengChan");
        Assert.Equal("锻造", All<ShengchanWindow>().Single().titlelabel.text);
    }

    [Fact]
    public void TeammateTrainsTeachesAndBreaksThroughThenParts()
    {
        Adult();
        Visit("武当山", "紫霄大殿");
        var song = Npc("宋远桥");
        Play("call GameDialogue.YaoQing");
        // canyaoqing is set by the invite check; ConfirmYaoQing then puts him on the team.
        Assert.True(Lua("canyaoqing").AsBool);
        Play("call GameDialogue.ConfirmYaoQing");
        Assert.True(song.f_isteammate);

        // With closeness at 300, restarting the talk offers 刀剑训练 as the training option.
        Play("set M_Npc[宋远桥].f_qinmidu 300", "call GameDialogue.TalkStart 宋远桥");
        Assert.Equal("刀剑训练", Lua("xunlianoption").AsString);
        Play("call GameDialogue.ConfirmXunLian");
        // Training raises f_daojian into 15..20.
        Assert.InRange(Hero.f_daojian, 15, 20);
        Play("call GameDialogue.QingJiao");
        Assert.True(Lua("canteachduanzao").AsBool);
        // The lua command sets qijiaojineng before the confirm, choosing 锻造 to be taught;
        // f_duanzao becomes 1.
        Play("lua qijiaojineng 锻造", "call GameDialogue.ConfiemQingJiao");
        Assert.Equal(1, Hero.f_duanzao);
        Assert.Null(Bag("青钢剑"));
        Play("call Top.showZhuJue", "call ZhuJue.showXingNang", "call XingNang.showxiaohaopin true", "call Item[青钢剑图纸].selectItem", "call ItemDetailWindow.shiyong");
        Assert.True(M_PeiFang.GetEntity("青钢剑").f_islearned);   // the scroll teaches the recipe
        int lvli = Hero.f_lvli;
        // The breakthrough adds 15 to f_lvli and sets f_hastupo; action points end at 7.
        Play("call GameDialogue.ConfirmTuPo");
        Assert.Equal(lvli + 15, Hero.f_lvli);
        Assert.True(song.f_hastupo);
        Assert.Equal(7, Hero.f_xingdongli);

        // Saying goodbye takes him off the team.
        Play("call GameDialogue.GaoBie");
        Assert.False(song.f_isteammate);
    }

    [Fact]
    public void MasterTeachesAMartialArt()
    {
        Adult();
        Visit("武当山", "紫霄大殿", "俞晚舟");
        Play("call GameDialogue.XueXiWuGong");
        // wugongname1 holds the first art on offer; the gold, f_daojian and four attributes at 150
        // are set before SelectWuGong 1 is checked.
        Assert.Equal("太极剑秘笈", Lua("wugongname1").AsString);
        Play("set M_ZhuJue[0].f_gold 10000", "set M_ZhuJue[0].f_daojian 10");
        foreach (var shuXing in new[] { "f_lvli", "f_gengu", "f_tipo", "f_shenfa" }) Play($"set M_ZhuJue[0].{shuXing} 150");
        Play("call GameDialogue.SelectWuGong 1");
        Assert.True(Lua("fuhezizhi").AsBool && Lua("enoughgold").AsBool);
        var jiaoXue = M_JiaoXue.GetEntity("jx_太极剑");
        int lessons = 0;
        // Lessons repeat until f_islearn, capped at 5; each costs 1500, so gold ends at 10000 -
        // 1500 × lessons.
        for (; lessons < 5 && !jiaoXue.f_islearn; lessons++)
            Play("call GameDialogue.ConfirmXueXiWuGong false", "call GameDialogue.SelectWuGong 1");
        Assert.True(jiaoXue.f_islearn);
        Assert.NotNull(Bag("太极剑秘笈"));
        Assert.Equal(10000 - 1500 * lessons, Hero.f_gold);
    }

    [Fact]
    public void SparAndAttackGoToBattleAndComeBackThenReconcile()
    {
        Adult();
        Visit("武当山", "紫霄大殿");
        var song = Npc("宋远桥");
        Play("call GameDialogue.QieCuo");
        FightToTheEnd();
        Assert.Equal("QieCuo", DialogueManager.CurrentConversation);
        Assert.True(song.f_hasqiecuo);
        // Closeness after sparring depends on the result: 50 on a win, 25 otherwise.
        Assert.Equal(Lua("iswin").AsBool ? 50 : 25, song.f_qinmidu);

        // XiJi needs the team confirmed through ChuZhan before the battle starts.
        Play("call GameDialogue.XiJi", "call ChuZhanWindow.ChuZhan");
        FightToTheEnd();
        Assert.Equal("XiJi", DialogueManager.CurrentConversation);
        // After the attack closeness is -100 or lower and f_xiayi is -20.
        Assert.True(song.f_qinmidu <= -100);
        Assert.Equal(-20, Hero.f_xiayi);

        Play("set M_ZhuJue[0].f_gold 100000", "call GameDialogue.HeJie");
        Assert.True(Lua("canhejie").AsBool);
        Play("call GameDialogue.HeJieConfirm");
        // With ample gold, reconciling resets closeness to 0 and costs some gold.
        Assert.Equal(0, song.f_qinmidu);
        Assert.True(Hero.f_gold < 100000);
    }

    [Fact]
    public void HealerCuresTheInjuries()
    {
        Adult();
        // GetShangBing is retried up to 20 times until an injury exists, because one call may add
        // none; exactly one must result.
        for (int i = 0; i < 20 && M_ShangBing.CountEntities == 0; i++) Play("call ShangBing.GetShangBing true");
        Assert.Equal(1, M_ShangBing.CountEntities);
        Visit("大理", "药王庄");
        Assert.Equal("胡青藤", GameDialogue.Npc.f_name);
        Assert.True(Lua("isyisheng").AsBool);
        // At 100 gold the healer takes the case but enoughgold is false; at 5000 both flags hold
        // and zhiliao3 heals for at least 500.
        Play("set M_ZhuJue[0].f_gold 100", "call GameDialogue.zhiliao1");
        Assert.True(Lua("canzhiliao").AsBool);
        Assert.False(Lua("enoughgold").AsBool);
        Play("set M_ZhuJue[0].f_gold 5000", "call GameDialogue.zhiliao1");
        Assert.True(Lua("canzhiliao").AsBool && Lua("enoughgold").AsBool);
        Play("call GameDialogue.zhiliao3");
        Assert.Equal(0, M_ShangBing.CountEntities);
        Assert.True(Lua("isjiankang").AsBool);
        Assert.True(Hero.f_gold <= 5000 - 500);
    }

    /// <summary>The money checks: buying, learning and reconciling are refused without it (healing: above).</summary>
    [Fact]
    public void ActionsAreRefusedWithoutTheMoney()
    {
        Adult();
        Visit("洛阳", "河洛客栈");
        Play("set M_ZhuJue[0].f_gold 100", "call GameDialogue.MaiMai", "call Item[大红袍].selectItem");
        // At 100 gold the buy button is disabled; forcing the confirm still shows only the refusal
        // text and leaves gold and bag unchanged.
        Assert.False(All<JiaoYiWindow>().Single().buttonlabel.transform.parent.GetComponent<Button>().interactable);
        Play("call JiaoYiWindow.maimaiconfirm");
        Assert.Equal("银两不足", Result);
        Assert.Equal(100, Hero.f_gold);
        Assert.Null(Bag("大红袍"));

        Leave();
        Visit("武当山", "紫霄大殿", "俞晚舟");
        Play("call GameDialogue.XueXiWuGong", "call GameDialogue.SelectWuGong 1");
        Assert.False(Lua("enoughgold").AsBool);
        Assert.False(Lua("fuhezizhi").AsBool);
        // Both flags fail, and xuexizizhi marks the unmet 膂力 requirement with an em6 tag.
        Assert.Contains("[em6]二、膂力达到150。[/em6]", Lua("xuexizizhi").AsString);

        // At closeness -200 reconciling is refused.
        Play("set M_Npc[俞晚舟].f_qinmidu -200", "call GameDialogue.HeJie");
        Assert.False(Lua("canhejie").AsBool);
    }

    /// <summary>Inviting: each requirement must be met, and the team holds six.</summary>
    [Fact]
    public void InviteNeedsTheRequirementsAndRoomInTheTeam()
    {
        Adult();
        Visit("洛阳", "城郊", "林远");
        // Setting the invite's f_intvalue to 30 creates a 名声 requirement the hero lacks; setting
        // f_mingsheng to 30 then meets it.
        Play("set M_GYaoQing[yq_游侠甲].f_intvalue 30", "call GameDialogue.YaoQing");
        Assert.False(Lua("canyaoqing").AsBool);
        Assert.Contains("[em6]一、名声达到30。[/em6]", Lua("yaoqingyaoqiu").AsString);
        Play("set M_ZhuJue[0].f_mingsheng 30", "call GameDialogue.YaoQing");
        Assert.True(Lua("canyaoqing").AsBool);

        // Marking these six as teammates fills the team, so the invite, whose requirements are
        // met, is refused and 游侠甲 stays out.
        foreach (var name in new[] { "张三丰", "宋远桥", "俞晚舟", "张轩松", "马丹阳", "乔云龙" }) Play($"set M_Npc[{name}].f_isteammate true");
        Play("call GameDialogue.ConfirmYaoQing");
        Assert.False(Lua("canyaoqing").AsBool);
        Assert.False(Npc("游侠甲").f_isteammate);
    }

    /// <summary>A gift the NPC collects counts double only at his taste's rarity, and more above it.</summary>
    [Fact]
    public void GiftRaisesClosenessByTheNpcsTaste()
    {
        Adult();
        Visit("武当山", "紫霄大殿");
        var song = Npc("宋远桥");    //琴谱、茶类，三阶或以上
        // Each gift row is built by hand from the item's type and rarity, and closeness is reset
        // before each one, so the value is that gift's alone: 25 for 龙井, 75 for 君山银针.
        foreach (var (item, qinmidu) in new[] { ("龙井", 25), ("君山银针", 75) })
        {
            var g = M_GItem.GetEntity(item);
            var gift = M_XingNang.NewEntity();
            gift.f_name = item;
            gift.f_juesename = "ZhuJue";
            gift.f_daojuname = item;
            gift.f_type = g.f_type;
            gift.f_rare = g.f_rare;
            gift.f_qty = 1;
            song.f_qinmidu = 0;
            Play("call GameDialogue.SongLi", $"call Item[{item}].selectItem", "call GameDialogue.SongLiConfirm");
            Assert.Equal(qinmidu, song.f_qinmidu);
        }
    }

    [Fact]
    public void TeamPageTalksToTeammatesAndChoosesWhoFights()
    {
        Adult();
        Visit("武当山", "紫霄大殿");
        // Invites 宋远桥 first, then 张三丰 and 俞晚舟, making three of six.
        Play("call GameDialogue.ConfirmYaoQing");
        foreach (var name in new[] { "张三丰", "俞晚舟" }) Play($"call DiQuNPC[{name}].talk", "call GameDialogue.ConfirmYaoQing");
        Leave();
        Play("call ZhuJue.showDuiYou");
        Assert.Equal("3/6", All<DuiYouPage>().Single().qtyLabel.text);
        Play("call DuiYouOption[张三丰].talkWithDuiyou");
        Assert.Equal("张三丰", GameDialogue.Npc.f_name);
        Assert.True(Lua("f_isteammate").AsBool);

        //出战：最先入队的两人上次出战，第三人要换下一人才能上
        Leave();
        Visit("武当山", "山路", "门人");
        Play("call GameDialogue.XiJi");
        // SelectDuiYou takes positions in this order, teammates sorted by power from high to low.
        var team = M_Npc.FindEntities(x => x.f_isteammate).OrderByDescending(x => x.f_gongli).Select(x => x.f_name).ToList();
        Assert.Equal("3 / 3", All<ChuZhanWindow>().Single().qtylabel.text);
        int yu = team.IndexOf("俞晚舟"), song = team.IndexOf("宋远桥");
        Play($"call ChuZhanWindow.SelectDuiYou {yu}");
        Assert.Equal("出战人数已满", Result);
        // Deselecting 宋远桥 frees the place for 俞晚舟; f_lastchuzhan then records who went to battle.
        Play($"call ChuZhanWindow.SelectDuiYou {song}", $"call ChuZhanWindow.SelectDuiYou {yu}", "call ChuZhanWindow.ChuZhan");
        Assert.Equal(new[] { "俞晚舟", "张三丰" }, ScenesParam.battleParams.duiYou.Select(j => j.name).OrderBy(n => n));
        Assert.False(Npc("宋远桥").f_lastchuzhan);
        Assert.True(Npc("俞晚舟").f_lastchuzhan);
        FightToTheEnd();
        Assert.Equal("XiJi", DialogueManager.CurrentConversation);
    }
}
