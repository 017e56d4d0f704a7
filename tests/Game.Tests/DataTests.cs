/*
 * Exercises the data layer through the static database. Each test starts from Fresh's empty save
 * folder and reset repository, then loads, saves, clears or changes rows and checks the values.
 * GongLi.Count recomputes f_gongli. ShangBing adds injuries, each with its own quest row, and
 * heals them.
 */
using Xunit;

/// <summary>The data layer (shipped data, InitDB, save/load/clear) and the rules beneath every job: power rating, injuries.</summary>
public class DataTests : Fresh
{
    [Fact]
    public void NewGameEquipsTheNpcsAndRatesTheirPower()
    {
        DB.Load();   // no save yet: InitDB
        // Takes the first NPC of type 普通; the load must have given it a weapon id and a bag row
        // under its own name.
        var npc = M_Npc.FindEntity(e => e.f_type.Equals(JueSeType.普通));
        Assert.NotEqual(0, npc.f_wuqingid);
        Assert.NotNull(M_XingNang.FindEntity(e => e.f_zhuangbeiid == npc.f_wuqingid && e.f_juesename == npc.f_name));
        Assert.True(npc.f_gongli > 0);
        Assert.True(M_Npc.GetEntity("郭教头").f_gongli > 0);   // a 教头 joins the team: his power shows there
    }

    [Fact]
    public void SaveThenLoadBringsBackAChangedRowAndClearResetsIt()
    {
        DB.Load();
        var hero = M_ZhuJue.GetEntity(0);
        hero.f_gold = 12345;
        DB.Save();
        // Overwriting the live row proves the next Load reads the save: 1 becomes 12345 again.
        hero.f_gold = 1;
        DB.Load();
        Assert.Equal(12345, M_ZhuJue.GetEntity(0).f_gold);
        // After Clear, gold is back at the shipped 500 rather than the saved 12345.
        DB.Clear();
        Assert.Equal(500, M_ZhuJue.GetEntity(0).f_gold);
    }

    [Fact]
    public void StrongerAttributesRaiseThePowerRating()
    {
        var hero = M_ZhuJue.GetEntity(0);
        // Counting first makes before match the current attributes rather than whatever f_gongli
        // the row held.
        GongLi.Count(hero, false);
        int before = hero.f_gongli;
        hero.f_lvli += 100;
        hero.f_tipo += 100;
        GongLi.Count(hero, false);
        Assert.True(hero.f_gongli > before);
    }

    [Fact]
    public void InjuriesTakeAFreeBodyPartEachCreateTheirQuestAndHealBack()
    {
        NewHero();
        var hero = M_ZhuJue.GetEntity(0);
        int maxOld = hero.f_maxold, lvli = hero.f_lvli, gengu = hero.f_gengu, tipo = hero.f_tipo, shenfa = hero.f_shenfa;
        EventResult.Begin();   // as a random event does
        for (int i = 0; i < 4; i++)
            ShangBing.AddShangBing();
        Assert.False(ShangBing.CanAddShangBing());
        Assert.Equal(4, M_ShangBing.CountEntities);
        Assert.Equal(4, M_RenWu.FindEntities(e => e.f_questtype.Equals(QuestType.伤病)).Count);

        foreach (var injury in M_ShangBing.FindEntities(null))
            ShangBing.ZhiYu(injury);
        Assert.True(ShangBing.CanAddShangBing());
        Assert.Equal(new[] { maxOld, lvli, gengu, tipo, shenfa }, new[] { hero.f_maxold, hero.f_lvli, hero.f_gengu, hero.f_tipo, hero.f_shenfa });
    }
}
