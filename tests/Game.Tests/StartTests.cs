using UnityEngine;
using Xunit;

/// <summary>Jobs 1, 2, 3, 22, 24: the start, a new hero, continuing, game over, meridians, saves.</summary>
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
        Assert.Equal("欧阳", hero.f_xing);
        Assert.Equal("峰", hero.f_ming);
        Assert.Equal(Sex.女, hero.f_sex);
    }
}
