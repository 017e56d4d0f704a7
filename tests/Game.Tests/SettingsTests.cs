/*
 * Checks that music starts on, and that turning it off survives DB.Clear.
 */
using Xunit;

public class SettingsTests : Fresh
{
    [Fact]
    public void MusicIsOnUntilTurnedOffAndTheSettingOutlivesANewGame()
    {
        Assert.True(DB.LoadES2ToBool(DBKey.BGM));
        DB.SaveES2(DBKey.BGM, false);
        DB.Clear();
        Assert.False(DB.LoadES2ToBool(DBKey.BGM));
    }
}
