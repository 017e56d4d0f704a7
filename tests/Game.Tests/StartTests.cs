/*
 * Covers the way into a game: character creation, the name check, continuing a save after Restart,
 * game over leading to a new life with meridian points, and the DB backup. Each test scripts the
 * start page through Play, then checks the scene name, the hero record and values stored through
 * DB.
 */
using UnityEngine;
using Xunit;

/// <summary>The start, a new hero, continuing, game over, meridians, saves.</summary>
public class StartTests : Fresh
{
    [Fact]
    public void NewHeroIsNamedAndEntersMainScene()
    {
        Boot();
        Assert.Equal("Scenes/StartScene", Engine.CurrentScene);
        Play("call ChuangJianPage.selectNv true", "call ChuangJianPage.randomFace", "call ChuangJianPage.randomName",
             "set ChuangJianPage.nameField.text 欧阳峰", "call ChuangJianPage.continueGame");
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
        var hero = M_ZhuJue.GetEntity(0);
        // The name 欧阳峰 is split into the surname 欧阳 and the given name 峰.
        Assert.Equal("欧阳", hero.f_xing);
        Assert.Equal("峰", hero.f_ming);
        Assert.Equal(Sex.女, hero.f_sex);
    }

    [Fact]
    public void NameCheckRefusesEmptyAndOneCharacterNames()
    {
        Boot();
        // Both an empty name and a one-character name keep the start scene and leave the surname
        // empty.
        Play("set ChuangJianPage.nameField.text \"\"", "call ChuangJianPage.continueGame",
             "set ChuangJianPage.nameField.text 张", "call ChuangJianPage.continueGame");
        Assert.Equal("Scenes/StartScene", Engine.CurrentScene);
        Assert.Equal("", M_ZhuJue.GetEntity(0).f_xing);
    }

    [Fact]
    public void SavedHeroContinuesAfterARestart()
    {
        NewHero();
        Play("call QuestDialogue.CreateZhuXianQuest 1");
        // Creating a quest leaves saved progress, so Restart and Boot land straight in the main
        // scene.
        Restart();
        Boot();
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
        Assert.Equal("峰", M_ZhuJue.GetEntity(0).f_ming);
    }

    [Fact]
    public void GameOverLeadsToANewLifeWithMeridianPoints()
    {
        NewHero();
        // The eight ticks come before the game-over window is closed.
        Play("call GameDialogue.GameOver", "call GameDialogue.GameOverEnd", "tick 8", "call GameOverWindow.close");
        Assert.Equal("Scenes/StartScene", Engine.CurrentScene);
        Assert.Equal("", M_ZhuJue.GetEntity(0).f_xing);
        int points = DB.LoadES2ToInt(DBKey.JingMaiPoint);
        Assert.True(points > 0);

        Play("set ChuangJianPage.nameField.text 令狐冲", "call ChuangJianPage.continueGame");
        // With points banked, creation stops on the meridian screen before the main scene.
        Assert.Equal("Scenes/StartScene", Engine.CurrentScene);   // the meridian screen comes first
        int lvli = M_ZhuJue.GetEntity(0).f_lvli;
        // chongXue spends points: 冲穴 becomes 1, the point total drops and 膂力 rises.
        Play("call StartLayer.chongXue", "call StartLayer.continueGame");
        Assert.Equal("Scenes/MainScene", Engine.CurrentScene);
        Assert.Equal(1, DB.LoadES2ToInt(DBKey.冲穴));
        Assert.True(DB.LoadES2ToInt(DBKey.JingMaiPoint) < points);
        Assert.True(M_ZhuJue.GetEntity(0).f_lvli > lvli);
    }

    [Fact]
    public void BackUpBringsTheHeroBackAfterAClear()
    {
        NewHero();
        // BackUp is taken before Clear; that is what lets LoadBackUp restore the hero.
        DB.BackUp();
        DB.Clear();
        Assert.Equal("", M_ZhuJue.GetEntity(0).f_xing);
        DB.LoadBackUp();
        Assert.Equal("欧阳", M_ZhuJue.GetEntity(0).f_xing);
    }
}
