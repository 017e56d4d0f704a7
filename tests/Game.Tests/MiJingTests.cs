/*
 * Drives the 侠客岛 challenge through scripted commands and checks what a won floor leaves in the
 * data tables. ChallengeFloor raises the hero's stats, opens the 龙岛主 conversation, picks the floor
 * at an index, fields a team, fights and leaves the battle. Each test then reads the floor, NPC
 * and bag tables.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>The secret realm (侠客岛): 龙岛主 (百晓生) offers three floors, a 3-against-3 fight, the result.</summary>
public class MiJingTests : Battles
{
    /// <summary>A strong hero talks to 龙岛主, picks the floor offered at `index` and fights it out.</summary>
    void ChallengeFloor(int index)
    {
        // The stats are set before TalkStart, and cantiaozhan must be true or the floor choice
        // that follows is not offered.
        Play("set M_ZhuJue[0].f_lvli 3000", "set M_ZhuJue[0].f_tipo 5000", "call GameMiJing.TalkStart 龙岛主");
        Assert.Equal("XiaKeDao", DialogueManager.CurrentConversation);
        Assert.True(DialogueLua.GetVariable("cantiaozhan").AsBool);
        Play("call QuestDialogue.MiJingStageInfo " + index, "call QuestDialogue.MiJingBattle", "call ChuZhanWindow.ChuZhan");
        DeclineAd();
        // Three opposing pieces confirm the fight is three against three before it is played.
        Assert.Equal(3, All<QiZi>().Count(q => q.type == BattleJueSeType.DuiShou));
        Fight(true);
        Play("call BattleLayer.exitBattle");
    }

    [Fact]
    public void FirstFloorWonIsClearedAndThreeHigherFloorsAreOffered()
    {
        Hero();
        int npcs = M_Npc.CountEntities;
        ChallengeFloor(0);
        Assert.True(DialogueLua.GetVariable("iswin").AsBool);
        Assert.True(M_XiaKeDao.GetEntity("xkd1").f_isclear);
        var next = M_XiaKeDao.FindEntities(x => x.f_isnext);
        Assert.Equal(3, next.Count);
        Assert.All(next, x => Assert.True(x.f_lv > 1));
        // The NPC count is unchanged, so the fight leaves no extra NPC records behind.
        Assert.Equal(npcs, M_Npc.CountEntities);
        Play("call GameMiJing.TalkStart 龙岛主");
        // After the win, talking again opens no new challenge.
        Assert.False(DialogueLua.GetVariable("cantiaozhan").AsBool);
    }

    [Fact]
    public void WinningTheTenthFloorClearsTheFloorsBelowAndGivesItsReward()
    {
        Hero();
        // xkd10 is marked as offered before the talk, and the clears and reward below expect it to
        // be the floor picked at index 3.
        Play("set M_XiaKeDao[xkd10].f_isnext true");
        ChallengeFloor(3);
        Assert.True(DialogueLua.GetVariable("iswin").AsBool);
        Assert.All(M_XiaKeDao.FindEntities(x => x.f_lv <= 10), x => Assert.True(x.f_isclear));
        // xkd11 stays uncleared, so the clearing stops at the floor that was won.
        Assert.False(M_XiaKeDao.GetEntity("xkd11").f_isclear);
        Assert.NotNull(M_XingNang.FindEntity(x => x.f_juesename == "ZhuJue" && x.f_daojuname == "雪参丸"));
    }
}
