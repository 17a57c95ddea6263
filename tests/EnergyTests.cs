using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;
using Xunit;

public class EnergyTests
{
    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    static EXUserDataManager Data => EXUserDataManager.SP;

    // A save made the day before, stamped `away` seconds ago.
    static string Saved(int energy, long away, int signNumber = 1)
    {
        return JsonMapper.ToJson(new UserData
        {
            Energy = energy,
            LastTime = Now - away,
            LstSignTime = DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd"),
            SignNumber = signNumber,
            Levels = new Dictionary<string, UserLevelData> { { "s1", new UserLevelData { ID = "s1", Type = 1 } } },
            Achievements = new List<int>()
        });
    }

    static string OpenChangePanel()
    {
        return Game.Run("touch 360 640", "fsm ExChangeItem 11 go/s1_key head/1004", "screen");
    }

    [Fact]
    public void TheEnergyPanelGrantsAnEnergyAFullHourAwayAndOneEveryThreeMinutesAndFiveForAVideo()
    {
        Game.StartOn(Saved(10, 2 * 3600 + 1700));
        Assert.Contains("text EnergyPanel/EnergyNum: 12", Game.Run("screen"));
        Assert.Contains("text EnergyPanel/LastTime: 02:59 后+1", Game.Run("wait 1", "screen"));
        Game.Run("wait 179");
        Assert.Equal(13, Data.GetEnergy);

        string screen = Game.Run("click EnergyPanel/AddEnergyBtn", "screen");
        Assert.Contains("ads: rewarded video watched", Game.Log);
        Assert.Contains("text EnergyPanel/EnergyNum: 18", screen);
    }

    [Fact]
    public void StartingReturningToTheForegroundOrQuittingStampsTheTimeSoTheHoursAwayAreNotGrantedAgain()
    {
        foreach (string way in new[] { "foreground", "quit", "" })
        {
            string save = Game.StartOn(Saved(10, 3 * 3600));
            if (way == "quit")
            {
                Player.Quit();
            }
            else
            {
                Game.Run(way);
            }
            Game.Start(save);
            Assert.Equal(13, Data.GetEnergy);
            Assert.InRange(Data.LastTime, Now - 60, Now);
        }
    }

    [Fact]
    public void TheCountdownGoesOnWhenEnergyChangesStopsAtTwentyAndStartsAgainBelow()
    {
        Game.Start();
        Game.Run("wait 10", "click SignPanel/SignBtn");
        Assert.Contains("text EnergyPanel/LastTime: 02:49 后+1", Game.Run("wait 1", "screen"));

        string screen = Game.Run("click EnergyPanel/AddEnergyBtn", "click EnergyPanel/AddEnergyBtn", "screen");
        Assert.Contains("text EnergyPanel/EnergyNum: 22", screen);
        Assert.DoesNotContain("EnergyPanel/LastTime", screen);
        Game.Run("wait 200");
        Assert.Equal(22, Data.GetEnergy);

        Data.ChangeEnergy(-3);
        Assert.Contains("text EnergyPanel/LastTime: 02:59 后+1", Game.Run("wait 1", "screen"));
        screen = Game.Run("wait 179", "screen");
        Assert.Contains("text EnergyPanel/EnergyNum: 20", screen);
        Assert.DoesNotContain("EnergyPanel/LastTime", screen);
    }

    [Fact]
    public void ChangeEnergyKeepsEnergyBetweenZeroAnd9999AndAnswersWhetherItIsBelowTwenty()
    {
        string save = Game.Start();
        Assert.True(Data.ChangeEnergy(-11));
        Assert.Equal(0, Data.GetEnergy);
        Assert.True(Data.ChangeEnergy(19));
        Assert.False(Data.ChangeEnergy(1));
        Assert.False(Data.ChangeEnergy(20000));
        Assert.Contains("text EnergyPanel/EnergyNum: 9999", Game.Run("screen"));
        Assert.Contains("\"Energy\":9999", Game.Save(save));
    }

    [Fact]
    public void TheOfflineRefillStopsAtTwentyAndTakesNothingAboveIt()
    {
        Game.StartOn(Saved(18, 5 * 3600));
        string screen = Game.Run("screen");
        Assert.Contains("text EnergyPanel/EnergyNum: 20", screen);
        Assert.DoesNotContain("EnergyPanel/LastTime", screen);

        Game.StartOn(Saved(25, 2 * 3600));
        Assert.Equal(25, Data.GetEnergy);
    }

    [Fact]
    public void UnderTwoEnergyTheChangePanelOpensTheEnergyAdsPanelWhoseVideoGivesFive()
    {
        Game.StartOn(Saved(1, 0));
        string screen = OpenChangePanel();
        Assert.Contains("[EnergyAdsPanel]", screen);
        Assert.DoesNotContain("[ChangePanel]", screen);

        screen = Game.Run("click EnergyAdsPanel/AdsBtn", "screen");
        Assert.DoesNotContain("[EnergyAdsPanel]", screen);
        Assert.Contains("ads: rewarded video watched", Game.Log);
        Assert.Contains("text EnergyPanel/EnergyNum: 6", screen);
    }

    [Fact]
    public void TheEnergyAdsPanelClosesWithoutAVideo_TwoEnergyOpenTheChangePanelItself()
    {
        Game.StartOn(Saved(0, 0));
        OpenChangePanel();
        string screen = Game.Run("click EnergyAdsPanel/CloseBtn", "screen");
        Assert.DoesNotContain("[EnergyAdsPanel]", screen);
        Assert.DoesNotContain("ads: rewarded video watched", Game.Log);
        Assert.Equal(0, Data.GetEnergy);

        Game.Run("click SignPanel/SignBtn");
        screen = OpenChangePanel();
        Assert.Contains("[ChangePanel]", screen);
        Assert.DoesNotContain("[EnergyAdsPanel]", screen);
    }

    [Fact]
    public void ASaveFromYesterdayShowsTheDaysSignedAndTheVideoClaimsTodayTwiceOnce()
    {
        string save = Game.StartOn(Saved(10, 0, 3));
        string screen = Game.Run("screen");
        Assert.Equal(2, Regex.Matches(screen, "Day[12]/Pass: pass").Count);
        Assert.Equal(2, Regex.Matches(screen, "/Pass: ").Count);
        Assert.Contains("image SignPanel/Days/Day3/Today: today", screen);
        Assert.Single(Regex.Matches(screen, "/Today: "));

        screen = Game.Run("click SignPanel/SBBtn", "screen");
        Assert.Contains("ads: rewarded video watched", Game.Log);
        Assert.Contains("text EnergyPanel/EnergyNum: 16", screen);
        Assert.DoesNotContain("[SignPanel]", screen);
        Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), Data.LastSign);
        Assert.Contains("\"SignNumber\":4", Game.Save(save));

        screen = Game.Run("show 15", "click SignPanel/SignBtn", "click SignPanel/SBBtn", "screen");
        Assert.Contains("button SignPanel/SignBtn (grey)", screen);
        Assert.Contains("button SignPanel/SBBtn (grey)", screen);
        Assert.Contains("image SignPanel/Days/Day3/Pass: pass", screen);
        Assert.Equal(16, Data.GetEnergy);
    }

    [Fact]
    public void TheSeventhDayCanBeSigned_PastItTheButtonsAreGreyAndDoNothing()
    {
        Game.StartOn(Saved(10, 0, 7));
        Assert.Contains("image SignPanel/Days/Day7/Today: today", Game.Run("screen"));
        Game.Run("click SignPanel/SignBtn");
        Assert.Equal(16, Data.GetEnergy);
        Assert.Equal(8, Data.SignNumber);

        Game.StartOn(Saved(10, 0, 8));
        string screen = Game.Run("click SignPanel/SignBtn", "click SignPanel/SBBtn", "screen");
        Assert.Contains("button SignPanel/SignBtn (grey)", screen);
        Assert.Contains("button SignPanel/SBBtn (grey)", screen);
        Assert.Equal(7, Regex.Matches(screen, "/Pass: pass").Count);
        Assert.DoesNotContain("/Today: ", screen);
        Assert.DoesNotContain("ads: rewarded video watched", Game.Log);
        Assert.Equal(10, Data.GetEnergy);
        Assert.Equal(8, Data.SignNumber);
    }
}
