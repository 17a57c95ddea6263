/*
 * One test starts a new save, checks its first screen and file, then signs in and restarts on the
 * same save.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void ANewSaveShowsTenEnergyAndTheSignPanel_TheNextStartReadsTheSave()
    {
        string save = Game.Start();
        string screen = Game.Run("screen");
        Assert.Contains("text EnergyPanel/EnergyNum: 10", screen);
        Assert.Contains("text EnergyPanel/LastTime: 03:00 后+1", screen);
        for (int day = 1; day <= 7; day++)
        {
            Assert.Contains("text SignPanel/Days/Day" + day + "/Day: " + day, screen);
        }
        Assert.Contains("\"Energy\":10", Game.Save(save));
        Assert.Contains("scene Welcome", Game.Log);

        // Signing in gives 2 energy, 10 becomes 12, and the next start shows no sign panel.
        Game.Run("click SignPanel/SignBtn");
        Game.Start(save);
        screen = Game.Run("screen");
        Assert.Contains("text EnergyPanel/EnergyNum: 12", screen);
        Assert.DoesNotContain("SignPanel", screen);
    }
}
