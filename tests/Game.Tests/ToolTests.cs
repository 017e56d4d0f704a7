/*
 * Loads the developer panels into the scene with add and presses their buttons against a new
 * hero's data. Panel finds a component among the scene objects and fails unless exactly one
 * instance exists.
 */
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>The game's own developer panels, put into the scene and their buttons pressed.</summary>
public class ToolTests : Fresh
{
    static T Panel<T>() where T : Component => Engine.SceneObjects.SelectMany(r => r.GetComponentsInChildren<T>()).Single();

    [Fact]
    public void DeveloperPanelsRunOnTheShippedRoster()
    {
        NewHero();
        // Ordinary NPCs with an area are collected first; the same entities are checked after the
        // test panels run.
        var npcs = M_Npc.FindEntities(n => n.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(n.f_area));

        Play("add NPCLayer", "call NPCLayer.attrRandom", "call NPCLayer.jiyiRandom", "call NPCLayer.xihaoRandom",
             "call NPCLayer.changeWakuang 1", "call NPCLayer.changeCaifengMax 1", "call NPCLayer.changeQin true", "call NPCLayer.next");
        var balance = Panel<NPCLayer>();
        Assert.Equal("圆乘", balance.namelabel.text);
        // After next, the balance panel shows 圆乘 with a current average of 875, and 圆乘 holds
        // martial arts.
        Assert.Equal("875", balance.currentavg.text);
        Assert.True(M_JSWugong.FindEntities(w => w.f_juesename == "圆乘").Count > 0);

        Play("add HeadLayer");
        var face = Panel<HeadLayer>();
        // The hair label is kept so the test can prove that a later change moves it on.
        var hair = face.houfalabel.text;
        Play("call HeadLayer.changeHoufa 1", "call HeadLayer.changeColor 2", "call HeadLayer.randomChar", "call HeadLayer.save");
        Assert.StartsWith("nan/houfa/", face.houfalabel.text);
        Play("call HeadLayer.changeHoufa 1");
        Assert.NotEqual(hair, face.houfalabel.text);

        Play("add TuPo", "add NPCGongLiTest", "add NPCXingNangTest", "add YaoQingTest", "add QingYuanTest");
        // After the test panels run, no NPC with 体魄 growth breaks through in another stat, every
        // one is level 20, and some hold drugs.
        Assert.Equal(0, npcs.Count(n => n.f_changzhangtype.Equals(NPC_ChengZhangType.体魄) && !n.f_tupotype.Equals(ShuXingType.体魄)));
        Assert.All(npcs, n => Assert.Equal(20, n.f_lv));
        Assert.True(M_XingNang.FindEntities(x => x.f_type.Equals(ItemType.丹药) && npcs.Any(n => n.f_name == x.f_juesename)).Count > 0);

        Play("add Test2", "add Test3", "add TestLayer", "call Test2.test", "call Test3.testLog", "call TestLayer.battle01");
        // battle01 opens the Test conversation.
        Assert.Equal("Test", DialogueManager.CurrentConversation);
    }
}
