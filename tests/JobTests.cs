/*
 * Checks each job of the example by driving its scenes the way a player would. Most tests begin
 * with Game.Start, which resets the Host engine, captures console output into Game.Log and loads
 * the game scene, so no state carries over between tests. Steps go in as messages sent to
 * ScriptsObject or as Host frames and key presses, and results are read back from PlayerPrefs,
 * from which named objects are active and from the captured log. Timing checks count frames or
 * seconds of game time, so the frame budgets in the tests are part of what is being checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One short test a job of shared/jobs.md, through the example's scenes.</summary>
public class JobTests
{
    [Fact]
    public void Job01_SplashLoadsTheGameSceneAfterJustOverOneSecond()
    {
        // Starts without Game.Start because it loads the splash scene, not the game scene.
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Splash);
        // After 51 frames the splash scene is still shown, and two frames later the game scene has
        // replaced it. This places the switch in the 52nd or 53rd frame.
        Host.RunFrames(51);
        Assert.True(Game.Active("LoadScene"));
        Assert.False(Game.Active("ScriptsObject"));
        Host.RunFrames(2);
        Assert.True(Game.Active("ScriptsObject"));
        Assert.False(Game.Active("LoadScene"));
    }

    [Fact]
    public void Job02_SceneStartWritesDefaultsShowsHudAndKeepsOneSdkManagerAcrossLoads()
    {
        Game.Start();
        GameObject sdk = GameObject.Find("SDKManager");
        Assert.NotNull(sdk);
        Assert.Contains("BuglyAgent: crash reports", Game.Log.ToString());
        Assert.DoesNotContain("TalkingDataGA", Game.Log.ToString());
        // A new save gets character one owned and every score at zero.
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { "KeyPlayer1", "KeyPlayer2", "KeyCoinsScore", "KeyScore", "KeyBestScore" }.Select(Game.Pref));
        Assert.Equal(new[] { "0", "0", "0", "5" }, new[] { Game.Score.coinmenuscore[0], Game.Score.scoreplayer[0], Game.Score.bestscoreplayer[0], Game.Score.playerlivescore }.Select(t => t.text));
        Assert.True(Game.Tools.selectonimg[0].activeSelf);
        Assert.True(Game.Active("SoundOn") && !Game.Active("SoundOff"));

        // Reloading the scene must keep the same SDKManager, log its startup line only once, and
        // re-read the coin count stored before the load.
        PlayerPrefs.SetInt("KeyCoinsScore", 30);
        SceneManager.LoadScene(Scenes.Game);
        Host.Frame();
        // The implicit bool of a Unity object is false once it is destroyed, so this checks that
        // the SDKManager survived the load.
        Assert.True(sdk);
        Assert.Single(Object.FindObjectsOfType(typeof(SDKManager)));
        Assert.Equal(1, Game.Count("BuglyAgent: crash reports"));
        Assert.Equal("30", Game.Score.coinmenuscore[0].text);
        Game.NoExceptions();
    }

    [Fact]
    public void Job03_PlaySwitchesMenusSpawnsTheTrackAndTheRunnerRunsWithTheCamera()
    {
        Game.Start();
        Game.Send("playmainmenuGame");
        Assert.False(Game.Active("MainMenu"));
        Assert.True(Game.Active("LevelMenu"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Life"));
        Assert.NotEmpty(new[] { "Coin", "BoxSpikesA0", "Gear", "Propeller" }.SelectMany(GameObject.FindGameObjectsWithTag));
        Host.RunSeconds(1);
        Vector3 p = Game.Runner.transform.position;
        // After one second the runner has moved forward by 51 steps at speedrunner per step. It
        // stays on the centre line, and the camera keeps a fixed offset of (5.5, 1.5, 5) from it.
        Assert.Equal(51 * Host.Step * Game.Scripts<IaGame>().speedrunner, p.z, 3);
        Assert.Equal(0f, p.x);
        // The vectors are compared as strings so that the rounding of Vector3.ToString absorbs
        // float noise.
        Assert.Equal((p + new Vector3(5.5f, 1.5f, 5)).ToString(), GameObject.Find("MainCamera").transform.position.ToString());
    }

    [Fact]
    public void Job04_JumpLeavesTheGroundAndScoresOneWithTheBestScore()
    {
        Game.Start();
        Game.Play();
        // Runs a short time first so the runner is grounded when the jump button is pressed.
        Host.RunSeconds(0.2f);
        Game.Send("downbuttonPlayer");
        Assert.True(Game.Runner.transform.position.y > 0);
        Assert.True(Game.Anim("jumpaction"));
        // A first jump on a fresh save gives a score of 1, and that also becomes the best score.
        Assert.Equal(1, Game.Pref("KeyScore"));
        Assert.Equal(1, Game.Pref("KeyBestScore"));
        Assert.Equal("1", Game.Score.scoreplayer[0].text);
        Assert.Equal("1", Game.Score.bestscoreplayer[0].text);
    }

    [Fact]
    public void Job05_CoinAddsItsPriceToCoinsAndTextsOnceAndIsGoneThreeSecondsLater()
    {
        Game.Start();
        Game.Play();
        // The coin is placed 2 units ahead so the runner reaches it within the one-second budget.
        GameObject coin = Game.Put(Scenes.CoinPrefab, 2);
        Game.RunUntil(() => Game.Pref("KeyCoinsScore") > 0, 1);
        // coinprice is 1 in this scene, so the total equals the price and the in-run text shows
        // "1".
        Assert.Equal(Game.Score.coinprice, Game.Pref("KeyCoinsScore"));
        Assert.Equal("1", Game.Score.coinmenuscore[1].text);
        // The coin must still exist just under three seconds after pickup and be gone just after.
        // The coin total stays at 1, so the coin is not counted twice while it lingers.
        Host.RunSeconds(2.9f);
        Assert.True(coin);
        Host.RunSeconds(0.2f);
        Assert.False(coin);
        Assert.Equal(1, Game.Pref("KeyCoinsScore"));
        Game.NoExceptions();
    }

    [Fact]
    public void Job06_LifeAddsOneLifeOnce()
    {
        Game.Start();
        Game.Play();
        Game.Put(Scenes.LifePrefab, 2);
        Host.RunSeconds(1);
        // The default of 5 lives plus one pickup gives 6.
        Assert.Equal(6, Game.Pref("KeyPlayerLives"));
        Assert.Equal("6", Game.Score.playerlivescore.text);
    }

    [Theory]
    [InlineData("BoxSpikesA0")]
    [InlineData("Gear")]
    [InlineData("Propeller")]
    public void Job07_HazardCostsOneLifeOnceThenRunnerIsBackAtCheckpointAndHazardIsArmedAgain(string tag)
    {
        Game.Start();
        Game.Send("playmainmenuGame");
        // Unlike Game.Play, this keeps the spawned track but rebuilds it until a hazard of the
        // given tag lies on the first floor.
        Game.Spawn(tag);
        Game.RunUntil(() => Game.Pref("KeyPlayerLives") == 4, 5);
        float z = Game.Runner.transform.position.z;
        // For 1.5 s after the hit the runner holds its position and the lives text already shows
        // 4. By 2.1 s it has been put back at the checkpoint, between z 3 and 3.5.
        Host.RunSeconds(1.5f);
        Assert.Equal(z, Game.Runner.transform.position.z);
        Assert.Equal("4", Game.Score.playerlivescore.text);
        Host.RunSeconds(0.6f);
        Assert.InRange(Game.Runner.transform.position.z, 3f, 3.5f);
        // The same hazard costs a second life on the next pass, which shows it was armed again: 4
        // goes to 3.
        Game.RunUntil(() => Game.Pref("KeyPlayerLives") == 3, 4);
        Game.NoExceptions();
    }

    [Fact]
    public void Job07_FallIntoTheImpactPlaneCostsOneLifeAndReturnsToTheCheckpoint()
    {
        Game.Start();
        Game.Play();
        // Moving the impact plane to z 6 puts it in the runner's path, so the fall penalty is
        // triggered without any real gap in the track.
        GameObject.Find("ImpactPlane").transform.position = new Vector3(0, 0, 6);
        Game.RunUntil(() => Game.Pref("KeyPlayerLives") == 4, 3);
        Host.RunSeconds(2.1f);
        Assert.InRange(Game.Runner.transform.position.z, 3f, 3.5f);
        // Still 4 after the respawn, so the plane costs a life only once.
        Assert.Equal(4, Game.Pref("KeyPlayerLives"));
    }

    [Fact]
    public void Job08_LeftWaypointTurnsTheRunnerPinsZAndBecomesTheCheckpoint()
    {
        Game.Start();
        Game.Play();
        // By 17.5 s the runner has reached the left waypoint at z 48, moved past x -3 and turned
        // to face -x.
        Host.RunSeconds(17.5f);
        Vector3 p = Game.Runner.transform.position;
        Assert.Equal(48f, p.z, 3);
        Assert.True(p.x < -3);
        Assert.Equal(-1f, Game.Runner.transform.forward.x, 3);
        // Calling impactPlane directly forces a respawn. It must return to the waypoint, not to
        // the start, which shows the waypoint became the checkpoint.
        Game.Player.impactPlane();
        Host.RunSeconds(2.1f);
        Assert.InRange(Game.Runner.transform.position.x, -0.5f, 0f);
        Assert.Equal(48f, Game.Runner.transform.position.z, 3);
    }

    [Fact]
    public void Job09_StarsLightInTurnStoreTheTallyAndTheThirdRebuildsThePlatforms()
    {
        Game.Start();
        Game.Play();
        // Stars light one at a time, and KeyAllStarts holds the running tally.
        Game.RunUntil(() => Game.Tools.starsobj[0].activeSelf, 6);
        Assert.False(Game.Tools.starsobj[1].activeSelf);
        Assert.Equal(1, Game.Pref("KeyAllStarts"));
        Game.RunUntil(() => Game.Pref("KeyAllStarts") == 3, 8);
        // When the third star is reached the platforms are rebuilt, so exactly one Life object
        // exists again.
        Assert.Single(GameObject.FindGameObjectsWithTag("Life"));
        // Adding a star after the third leaves the tally at 3.
        Game.Tools.addStar(0, 0);
        Assert.Equal(3, Game.Pref("KeyAllStarts"));
    }

    [Fact]
    public void Job10_LastLifeCrouchesThenGameOverMenuOpensThreeSecondsLaterWithTimeStopped()
    {
        Game.Start();
        Game.Play();
        // With 1 life left, the spikes at z 2 take the last one within the first second.
        PlayerPrefs.SetInt("KeyPlayerLives", 1);
        Game.Put(Scenes.SpikesPrefab, 2);
        Game.RunUntil(() => Game.Pref("KeyPlayerLives") == 0, 1);
        // One more frame lets the animator enter the crouch state.
        Host.Frame();
        Assert.True(Game.Anim("crouchaction"));
        float took = Game.RunUntil(() => Game.Active("GameOverMenu"), 4);
        // The menu opens about three seconds after the last life is lost and stops time. The pause
        // button stays visible, only the gift button is offered, and every star image is dark.
        Assert.InRange(took, 2.9f, 3.1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.Active("LevelMenu"));
        Assert.True(Game.Active("PauseButton"));
        Assert.True(Game.Active("GiftButton") && !Game.Active("BuyButton") && !Game.Active("VideoButton"));
        Assert.All(Game.Tools.imgstars, i => Assert.Equal(0f, i.color.r));
        Game.NoExceptions();
    }

    [Fact]
    public void Job11_GiftAddsThePrizeToTheCoinsAndFillsTheText()
    {
        Game.Over();
        Game.Send("acceptGift");
        // prizeinitcoins is 100 here, which matches the message text and the main menu's coin
        // text.
        Assert.Equal(Game.Tools.prizeinitcoins, Game.Pref("KeyCoinsScore"));
        Assert.Equal("You win 100 coins!", Game.Tools.wingifttxt.text);
        Assert.Equal("100", Game.Score.coinmenuscore[0].text);
        Assert.False(Game.Active("GiftButton") || Game.Active("GiftGlow"));
    }

    [Fact]
    public void Job12_EarnedVideoAddsItsPrizeOnceThroughGetEarningscoins()
    {
        Game.Over();
        Game.Send("acceptEarnedvideo");
        // prizecoinsvideo is 20 here. Checking the coin total right after the single send shows it
        // was added once.
        Assert.Equal(Game.Tools.prizecoinsvideo, Game.Pref("KeyCoinsScore"));
        Assert.Equal("20", Game.Tools.earningsvideotxt.text);
        Assert.True(Game.Active("VideoEarnings"));
        Game.NoExceptions();
    }

    [Fact]
    public void Job13_StoreSelectsBuysAndPlaysACharacterAndGoesBack()
    {
        // The stored save owns character one and has 120 coins, which is enough for one purchase.
        Game.Start(false, Game.Stored, ("KeyPlayer1", 1), ("KeyCoinsScore", 120));
        Game.Send("StoreObjCtrl");
        Assert.True(Game.Active("StoreMenu") && Game.Active("Store3DMenu"));
        // Moves the store to its second page, which shows model 5 instead of model 1.
        Game.Send("selectPlayer", "true");
        Assert.True(Game.Active("PageOn2") && Game.Active("StoreModel5") && !Game.Active("StoreModel1"));
        // The character under argument "2" costs more than 120 coins, so the store shows the
        // short-of-coins tip instead of a buy button.
        Game.Send("selectbuttonPlayer", "2");
        Assert.True(Game.Active("ShortOfCoinTip") && !Game.Active("BuyCharacterButton"));
        Game.Send("CloseShortCoinTip");
        Assert.False(Game.Active("ShortOfCoinTip"));
        Game.Send("selectbuttonPlayer", "1");
        Assert.True(Game.Active("BuyCharacterButton") && !Game.Active("PlayButton"));
        // The character under argument "1" costs 100, so buying it leaves 20 coins, marks
        // KeyPlayer2 as owned and makes it the current character.
        Assert.Equal("100", Game.Tools.pricebuy.text);
        Game.Send("buyPlayer");
        Assert.Equal(20, Game.Pref("KeyCoinsScore"));
        Assert.Equal(1, Game.Pref("KeyPlayer2"));
        Assert.Equal(1, Game.Pref("KeyCurrentPlayer"));
        Game.Send("playGame");
        // playGame swaps the runner model to the bought character.
        Assert.True(Game.Active("Character2") && !Game.Active("Character1"));
        Game.Send("BackMenuCtrl");
        Assert.True(Game.Active("MainMenu") && !Game.Active("StoreMenu"));
    }

    [Fact]
    public void Job14_BackKeyPausesAndResumesTheRunAndOnTheMainMenuAsksToExit()
    {
        Game.Start();
        Game.Play();
        // During a run the back key toggles the pause menu and switches the time scale between 0
        // and 1.
        Game.Back();
        Assert.True(Game.Active("PauseMenu"));
        Assert.Equal(0f, Time.timeScale);
        Game.Back();
        Assert.False(Game.Active("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);
        Game.Send("HomeBtnCtrl");
        // On the main menu the back key opens the exit panel and stops time. Answering No closes
        // the panel, and Yes requests a quit.
        Game.Back();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.Active("ExitPanel"));
        Program.Send("Exit", "No");
        Assert.False(Game.Active("ExitPanel"));
        Program.Send("Exit", "Yes");
        Assert.True(Host.QuitRequested);
        Game.NoExceptions();
    }

    [Fact]
    public void Job14_BackKeyOnGameOverGoesToTheMainMenuAndResetsAndFromItsStoreReturns()
    {
        // Each case reaches game over again, because the back key's target depends on which menu
        // is open.
        Game.Over();
        Game.Send("StoreObjCtrl");
        Game.Back();
        Assert.True(Game.Active("MainMenu") && !Game.Active("StoreMenu"));
        // From game over the back key returns to the main menu, restarts time and resets lives to
        // the default of 5.
        Game.Over();
        Game.Back();
        Assert.True(Game.Active("MainMenu") && !Game.Active("GameOverMenu"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(5, Game.Pref("KeyPlayerLives"));
        Game.NoExceptions();
    }

    [Fact]
    public void Job14_MenuButtonsShowAndHideWhatTheyName()
    {
        Game.Start();
        Game.Send("PoseMenuCtrl");
        Assert.True(Game.Active("PauseMenu"));
        Game.Send("HomeBtnCtrl");
        Assert.True(Game.Active("MainMenu") && !Game.Active("PauseMenu"));
        Game.Tools.gameovermenu.SetActive(true);
        Game.Send("GameOverHomeBtnCtrl");
        Assert.False(Game.Active("GameOverMenu"));
        Game.Tools.mainmenu.SetActive(false);
        // setbackMenu stores which menu backtypeMenu opens: 1 opens game over with time stopped,
        // and 0 opens the main menu with time running.
        Game.Send("setbackMenu", "1");
        Game.Send("backtypeMenu");
        Assert.True(Game.Active("GameOverMenu"));
        Assert.Equal(0f, Time.timeScale);
        Game.Send("setbackMenu", "0");
        Game.Send("backtypeMenu");
        Assert.True(Game.Active("MainMenu"));
        Assert.Equal(1f, Time.timeScale);
        Program.Send("jixv", "Quit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Job15_SoundSwitchMutesEverySourceStoresItAndShowsTheIcons()
    {
        Game.Start();
        // enableAudio mutes every source and stores 0, and disableAudio unmutes them all and
        // stores 1. The icons only change when updateSoundstatus is sent.
        Game.Send("enableAudio");
        Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), s => Assert.True(s.mute));
        Assert.Equal(0, Game.Pref("KeyMusicONOFF"));
        Game.Send("updateSoundstatus");
        Assert.True(Game.Active("SoundOff") && !Game.Active("SoundOn"));
        Game.Send("disableAudio");
        Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), s => Assert.False(s.mute));
        Assert.Equal(1, Game.Pref("KeyMusicONOFF"));
    }

    [Fact]
    public void Job16_AdRewardsOffAndroidAddLivesAndCoinsAndReachOnAdClick()
    {
        Game.Start();
        Game.Play();
        Game.Send("AddLife");
        // AddLife adds AdLife to the default 5 and leaves time running.
        Assert.Equal(5 + Game.Score.AdLife, Game.Pref("KeyPlayerLives"));
        Assert.Equal(1f, Time.timeScale);
        Game.Send("AddGold");
        Assert.Equal(Game.Score.AdCoin, Game.Pref("KeyCoinsScore"));
        // The number after ShowAD_ in the message shows up as the id in the logged onAdClick line.
        Program.Send("jixv", "ShowAD_11");
        Program.Send("jixv", "ShowAD_22");
        Assert.Contains("onAdClick:11", Game.Log.ToString());
        Assert.Contains("onAdClick:22", Game.Log.ToString());
        Program.Send("SDKManager", "onAdClick", "6");
        // An onAdClick of "6" sets the app's setCoins to 20.
        Assert.Equal(20, EnvironmentApp.instance.setCoins);
    }

    [Fact]
    public void Job17_AndroidBridgeAsksTheActivityForAdsToastsAndCopiesTheClosedId()
    {
        // On Android, each ad type is initialised once at startup.
        Game.Start(true);
        Assert.Equal(1, Game.Count("currentActivity.InitInterAD()"));
        Assert.Equal(1, Game.Count("currentActivity.InitVideoAD()"));
        Assert.Contains("TalkingDataGA: session", Game.Log.ToString());
        Program.Send("jixv", "ShowAD_11");
        Assert.Equal(1, Game.Count("ShowInterAD()"));
        // A shown interstitial is initialised again within one second, which brings the count to
        // 2.
        Host.RunSeconds(1);
        Assert.Equal(2, Game.Count("currentActivity.InitInterAD()"));
        Game.Send("AddLife");
        Assert.Equal(1, Game.Count("ShowVideoAD()"));
        SDKManager.GetInstance().AdShowRequest_Unity("Banner");
        SDKManager.GetInstance().AdShowRequest_Unity("CloseBanner");
        // The product is 1 only if banner show and close were each requested exactly once.
        Assert.Equal(1, Game.Count("UShowBanner()") * Game.Count("UCloseBanner()"));
        Program.Send("SDKManager", "onShowMsg", "4_1");
        Assert.Contains("showToast(看完广告才能获得生命值)", Game.Log.ToString());
        // onAdClose copies the stored ID into OffClickAd, whatever argument it gets.
        PlayerPrefs.SetInt("ID", 3);
        Program.Send("SDKManager", "onAdClose", "x");
        Assert.Equal(3, Game.Pref("OffClickAd"));
        Game.NoExceptions();
    }

    [Fact]
    public void Job18_LinksOpenTheRateAddressAndTheInfoAddressOverHttp()
    {
        Game.Start();
        Game.Send("rateButton");
        Game.Send("urlInfo");
        // Both links are checked through the OpenURL lines in the captured log. The rate link must
        // use https and the info link plain http.
        Assert.Contains("Application.OpenURL: https://example.org/rate", Game.Log.ToString());
        Assert.Contains("Application.OpenURL: http://example.org/info", Game.Log.ToString());
    }

    [Fact]
    public void Job19_StoreModelsAppearAfterTenFramesAndDecorSpins()
    {
        Game.Start();
        Game.Send("StoreObjCtrl");
        Renderer model = GameObject.Find("StoreModel1").GetComponent<Renderer>();
        // Store models stay hidden for nine frames and appear on the tenth.
        Host.RunFrames(9);
        Assert.False(model.enabled);
        Host.RunFrames(1);
        Assert.True(model.enabled);
        GameObject coin = Game.Put(Scenes.CoinPrefab, 30);
        GameObject gear = Game.Put(Scenes.GearPrefab, 30);
        Host.RunFrames(2);
        // A rotation whose w component is no longer 1 has turned away from identity, so each
        // object has spun within two frames.
        foreach (GameObject spun in new[] { model.gameObject, GameObject.Find("Gift"), coin, gear })
        {
            Assert.NotEqual(1f, spun.transform.rotation.w);
        }
    }

    [Fact]
    public void Job20_PowerButtonsPlayTheirSoundOnlyWithLivesAndRunnerPlayerReturnsToCheckpoint()
    {
        Game.Start();
        // The power buttons play their sound only when at least one life is left.
        PlayerPrefs.SetInt("KeyPlayerLives", 0);
        Game.Send("powerButtons");
        Assert.False(Game.Tools.GetComponent<AudioSource>().isPlaying);
        PlayerPrefs.SetInt("KeyPlayerLives", 2);
        Game.Send("powerButtons");
        Assert.True(Game.Tools.GetComponent<AudioSource>().isPlaying);
        Game.Play();
        Host.RunSeconds(2);
        // Two seconds into the run, runnerPlayer sends the runner back to the start checkpoint, so
        // two seconds later it has only just set off from it again.
        Game.Send("runnerPlayer");
        Host.RunSeconds(2);
        Assert.InRange(Game.Runner.transform.position.z, 3f, 3.2f);
    }
}
