/*
 * xUnit rule tests that drive the game through the Game, Host and Program helpers and check
 * PlayerPrefs values, active objects and recorded bridge calls. Each test first calls Game.Start
 * or Game.Over with seeded prefs. It then sends messages or advances time, and asserts on the
 * result. The runner tests also call Game.Play before they place prefabs or move waypoints.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, grouped by part.</summary>
public class StoreRuleTests
{
    /// <summary>
    /// Sending "false" from the first page wraps to the third page, where StoreModel12 shows.
    /// Sending "true" from there wraps back to the first page and StoreModel1.
    /// </summary>
    [Fact]
    public void PagesWrapBothWays()
    {
        Game.Start();
        Game.Send("StoreObjCtrl");
        Game.Send("selectPlayer", "false");
        Assert.True(Game.Active("PageOn3") && Game.Active("StoreModel12") && !Game.Active("PageOn1"));
        Game.Send("selectPlayer", "true");
        Assert.True(Game.Active("PageOn1") && Game.Active("StoreModel1") && !Game.Active("StoreModel12"));
    }

    /// <summary>
    /// KeyCurrentPlayer is zero-based while KeyPlayer keys and Character names are one-based, so
    /// saved 3 owns KeyPlayer4 and shows Character4. The rows put index 3 on the first page and
    /// index 4 on the second.
    /// </summary>
    [Theory]
    [InlineData(3, "PageOn1")]
    [InlineData(4, "PageOn2")]
    [InlineData(8, "PageOn3")]
    public void SavedCharacterOpensOnItsPageWithThePlayButton(int saved, string page)
    {
        Game.Start(false, Game.Stored, ("KeyPlayer" + (saved + 1), 1), ("KeyCurrentPlayer", saved));
        // Single throws unless exactly one page indicator is active, so this also checks that only
        // one page is lit.
        Assert.True(Game.Tools.selectonimg.Single(p => p.activeSelf).name == page);
        Assert.True(Game.Tools.playbutton.activeSelf);
        Assert.True(Game.Active("Character" + (saved + 1)));
    }

    [Fact]
    public void PlayButtonShowsOnlyOnThePageOfTheSavedCharacter()
    {
        // Saved index 5 is Character6 on the second page, so stepping back one page hides the play
        // button and stepping forward shows it again.
        Game.Start(false, Game.Stored, ("KeyPlayer6", 1), ("KeyCurrentPlayer", 5));
        Game.Send("selectPlayer", "false");
        Assert.False(Game.Tools.playbutton.activeSelf);
        Game.Send("selectPlayer", "true");
        Assert.True(Game.Tools.playbutton.activeSelf);
    }

    /// <summary>
    /// selectbuttonPlayer "1" targets KeyPlayer2, and the purchase takes all 100 seeded coins.
    /// After maingameoverMenu, KeyCurrentPlayer is 0 again and Character1 is shown in place of the
    /// bought one.
    /// </summary>
    [Fact]
    public void PurchaseFromGameOverThenMaingameoverMenuBringsBackTheCharacterInPlay()
    {
        Game.Over();
        PlayerPrefs.SetInt("KeyCoinsScore", 100);
        Game.Send("setbackMenu", "1");
        Game.Send("StoreObjCtrl");
        Game.Send("selectbuttonPlayer", "1");
        Game.Send("buyPlayer");
        Assert.Equal(0, Game.Pref("KeyCoinsScore"));
        Assert.Equal(1, Game.Pref("KeyPlayer2"));
        Assert.Equal(1, Game.Pref("KeyCurrentPlayer"));
        Game.Send("maingameoverMenu");
        Assert.Equal(0, Game.Pref("KeyCurrentPlayer"));
        Assert.True(Game.Active("Character1") && !Game.Active("Character2"));
    }
}

public class RunnerRuleTests
{
    /// <summary>
    /// The gear drops lives to 4. An impactPlane within the next second costs nothing. Once 2.1
    /// seconds have passed, the gear's second impactPlayer still costs nothing, while impactPlane
    /// now takes lives to 3.
    /// </summary>
    [Fact]
    public void HazardPaysOnceUntilArmedAgainAndHitsWhileWaitingCostNothing()
    {
        Game.Start();
        Game.Play();
        GameObject gear = Game.Put(Scenes.GearPrefab, 2);
        Game.RunUntil(() => Game.Pref("KeyPlayerLives") == 4, 1);
        Game.Player.impactPlane();
        Host.RunSeconds(1);
        Assert.Equal(4, Game.Pref("KeyPlayerLives"));
        Host.RunSeconds(1.1f);
        gear.SendMessage("impactPlayer", Vector3.zero);
        Assert.Equal(4, Game.Pref("KeyPlayerLives"));
        Game.Player.impactPlane();
        Assert.Equal(3, Game.Pref("KeyPlayerLives"));
    }

    /// <summary>
    /// After the runner reaches the plain Waypoint at x 0.5, a shift to x 2 is snapped back within
    /// one frame. After WaypointLeft, z is held at 3 and x ends below zero.
    /// </summary>
    [Fact]
    public void EachWaypointKindPinsItsLane()
    {
        Game.Start();
        Game.Play();
        GameObject.Find("Waypoint").transform.position = new Vector3(0.5f, 0, 1);
        Host.RunSeconds(0.5f);
        Game.Runner.transform.position = new Vector3(2, 0, 2);
        Host.Frame();
        Assert.Equal(0.5f, Game.Runner.transform.position.x);
        GameObject.Find("WaypointLeft").transform.position = new Vector3(0.5f, 0, 3);
        Host.RunSeconds(0.5f);
        Game.Runner.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.Equal(3f, Game.Runner.transform.position.z);
        Assert.True(Game.Runner.transform.position.x < 0);
    }
}

public class GameOverRuleTests
{
    [Fact]
    public void BuyWidgetsHideWhenEveryCharacterIsOwned()
    {
        // Append adds the Game.Stored entry to the twelve ownership pairs.
        Game.Over(Enumerable.Range(1, 12).Select(i => ("KeyPlayer" + i, 1)).Append(Game.Stored).ToArray());
        Assert.False(Game.Active("BuyButton") || Game.Active("BuyGlow"));
    }

    [Fact]
    public void LaterPlaysWithTheTimedGiftShowItsMinutesAndThreeStarsGiveTheFirstPlayPrize()
    {
        // The i == 0 test forces at least one game over, and retries continue until the gift hours
        // text shows, up to 300 of them.
        for (int i = 0; i < 300 && (i == 0 || !Game.Active("GiftHoursText")); i++)
        {
            Game.Over(Game.Stored, ("KeyNumberPlays", 5));
        }
        Assert.False(Game.Active("GiftButton"));
        // The cast truncates the remaining seconds before the integer division. For example, 150.7
        // s left gives 150 / 60 = 2, so the text is "2 min".
        Assert.Equal((int)(Game.Tools.timegift - Time.time) / 60 + " min", Game.Tools.gifthourstxtgameovermenu.text);
        PlayerPrefs.SetInt("KeyAllStarts", 3);
        Game.Tools.checkallbuttonsGameover();
        Game.Tools.checkallstarsGameover();
        // With three stars the gift button shows and the hours readout hides, and accepting it
        // pays exactly prizeinitcoins.
        Assert.True(Game.Active("GiftButton") && !Game.Active("GiftHours"));
        Game.Send("acceptGift");
        Assert.Equal(Game.Tools.prizeinitcoins, Game.Pref("KeyCoinsScore"));
    }

    [Fact]
    public void AGiftOfferedByThreeStarsIsGoneAtTheNextGameOverWithoutOne()
    {
        // This loop runs the other way, stopping at the first game over whose gift hours text is
        // hidden.
        for (int i = 0; i < 300 && (i == 0 || Game.Active("GiftHoursText")); i++)
        {
            Game.Over(Game.Stored, ("KeyNumberPlays", 5));
        }
        PlayerPrefs.SetInt("KeyAllStarts", 3);
        Game.Tools.checkallstarsGameover();
        Assert.True(Game.Active("GiftButton"));
        // The next game over keeps the star tally unseeded, so the offered gift and its glow must
        // be gone.
        Game.Back();
        Game.PlayToGameOver();
        Assert.False(Game.Active("GiftButton") || Game.Active("GiftGlow"));
    }

    [Fact]
    public void EarnedVideoButtonShowsOnEveryThirdGameOverAndNeverWithoutAUnitId()
    {
        Game.Over();
        // The first explicit check leaves the button hidden, and the second shows it with its
        // glow.
        Game.Tools.checkallbuttonsGameover();
        Assert.False(Game.Active("VideoButton"));
        Game.Tools.checkallbuttonsGameover();
        Assert.True(Game.Active("VideoButton") && Game.Active("VideoGlow"));
        // With an empty unit id, three checks in a row never show the button, and accepting the
        // video adds no coins.
        Game.Scripts<Advertising>().rewardvideoUnitid = "";
        for (int i = 0; i < 3; i++)
        {
            Game.Tools.checkallbuttonsGameover();
            Assert.False(Game.Active("VideoButton"));
        }
        Game.Send("acceptEarnedvideo");
        Assert.Equal(0, Game.Pref("KeyCoinsScore"));
    }

    [Fact]
    public void StarsAreTintedByTheTally()
    {
        Game.Over();
        PlayerPrefs.SetInt("KeyAllStarts", 2);
        Game.Tools.checkallstarsGameover();
        // A tally of 2 gives the first two stars a red channel of 1 and leaves the third at 0.
        Assert.Equal(new[] { 1f, 1f, 0f }, Game.Tools.imgstars.Select(i => i.color.r));
    }
}

public class FirstLaunchRuleTests
{
    /// <summary>
    /// The row with 40 coins is the one whose code survives, keeping coins, KeyPlayer3 and the best
    /// score text. The other row wipes them to zero. Either way the stored code ends up as
    /// Global.ikeycodefirsttime.
    /// </summary>
    [Theory]
    [InlineData(1234, 0)]
    [InlineData(8371625, 40)]
    public void AStoredFirstTimeCodeThatDiffersWipesProgressAndTheSameCodeKeepsIt(int code, int coins)
    {
        Game.Start(false, ("KeyGamefirsttime", code), ("KeyCoinsScore", 40), ("KeyPlayer3", 1), ("KeyBestScore", 7));
        Assert.Equal(coins, Game.Pref("KeyCoinsScore"));
        Assert.Equal(coins == 0 ? 0 : 1, Game.Pref("KeyPlayer3"));
        Assert.Equal(coins == 0 ? "0" : "7", Game.Score.bestscoreplayer[0].text);
        Assert.Equal(Global.ikeycodefirsttime, Game.Pref("KeyGamefirsttime"));
    }
}

public class SoundRuleTests
{
    [Fact]
    public void PickupsAndTheRunSoundPlayNothingWhileSoundIsOff()
    {
        // KeyMusicONOFF 0 starts with sound off. The coin at 2 and the life at 2.5 raise coins to
        // 1 and lives to 6 without any of the three sources playing.
        Game.Start(false, Game.Stored, ("KeyPlayer1", 1), ("KeyMusicONOFF", 0));
        Game.Play();
        GameObject coin = Game.Put(Scenes.CoinPrefab, 2);
        GameObject life = Game.Put(Scenes.LifePrefab, 2.5f);
        Game.RunUntil(() => Game.Pref("KeyCoinsScore") == 1 && Game.Pref("KeyPlayerLives") == 6, 1);
        Assert.All(new[] { coin, life, Game.Runner }, o => Assert.False(o.GetComponent<AudioSource>().isPlaying));
        // After disableAudio, the runner's own source is playing by the next frame.
        Game.Send("disableAudio");
        Host.Frame();
        Assert.True(Game.Runner.GetComponent<AudioSource>().isPlaying);
    }
}

public class AndroidBridgeRuleTests
{
    [Fact]
    public void InterstitialsShowAtMostOnceEveryNinetySeconds()
    {
        // The second request at 80 s is refused, and one at 91 s goes through.
        Game.Start(true);
        Program.Send("jixv", "ShowAD_11");
        Host.RunSeconds(80);
        Program.Send("jixv", "ShowAD_22");
        Assert.Equal(1, Game.Count("ShowInterAD()"));
        Host.RunSeconds(11);
        Program.Send("jixv", "ShowAD_22");
        Assert.Equal(2, Game.Count("ShowInterAD()"));
    }

    [Theory]
    [InlineData("4_1", "看完广告才能获得生命值")]
    [InlineData("1_2", "广告资源未准备好,请稍后再试")]
    [InlineData("4_3", "今日奖励已领取")]
    [InlineData("1_3", null)]
    [InlineData("4", null)]
    public void OnShowMsgToastsTheMessageOfItsKindAndIgnoresOthers(string msg, string toast)
    {
        Game.Start(true);
        Program.Send("SDKManager", "onShowMsg", msg);
        Assert.Equal(toast == null ? 0 : 1, Game.Count("showToast("));
        Assert.Equal(toast == null ? 0 : 1, Game.Count("showToast(" + toast + ")"));
    }

    [Fact]
    public void OnAdCloseCopiesTheStoredIdAndIdOneResumesTime()
    {
        Game.Start();
        PlayerPrefs.SetInt("ID", 7);
        Program.Send("SDKManager", "onAdClose", "x");
        Assert.Equal(7, Game.Pref("OffClickAd"));
        Time.timeScale = 0;
        PlayerPrefs.SetInt("ID", 1);
        Program.Send("SDKManager", "onAdClose", "x");
        Assert.Equal(1, Game.Pref("OffClickAd"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RewardFlags44And55And66AreEachGrantedOnce()
    {
        Game.Start();
        Game.Send("AddLife");
        Game.Send("AddGold");
        Program.Send("SDKManager", "onAdClick", "44");
        Time.timeScale = 0;
        Program.Send("SDKManager", "onAdClick", "44");
        Assert.Equal(5 + Game.Score.AdLife, Game.Pref("KeyPlayerLives"));
        Assert.Equal(Game.Score.AdCoin, Game.Pref("KeyCoinsScore"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { "44", "55", "66" }.Select(Game.Pref));
    }
}
