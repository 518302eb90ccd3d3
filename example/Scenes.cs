/*
 * Builds the splash and game scenes in code and registers each with Host under its name, so
 * SceneManager.LoadScene can build it anew at the next frame. BuildGame creates every script on
 * named, tagged objects and fills the fields the scripts read, through small helpers that name,
 * tag, parent, place and activate objects. Prefabs are built first as live objects, then taken out
 * of the scene and kept in static fields, and the floor scripts are given references to them for
 * spawning.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code the way their scene files would lay them out: the
/// objects, names, tags and references that the scripts look up. Art and sound are blank
/// placeholders. The tests build the same scenes.
/// </summary>
public static class Scenes
{
    public const string Splash = "Splash";
    public const string Game = "Super3dworldAdventure";

    /// <summary>The prefabs of the last game scene built, kept out of the scene.</summary>
    public static GameObject CoinPrefab, LifePrefab, SpikesPrefab, GearPrefab, PropellerPrefab;

    public static void Register()
    {
        // A builder runs inside Host.Frame after the old scene's objects that are not kept have
        // been destroyed, so each load makes fresh objects.
        Host.RegisterScene(Splash, () => new GameObject("LoadScene").AddComponent<LoadScene>());
        Host.RegisterScene(Game, BuildGame);
    }

    /// <summary>
    /// The tag is set before activation and parenting. An inactive object is skipped by Find, tag
    /// lookups and every message, and so are its children. Parenting leaves the world position as
    /// it is.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    /// <summary>
    /// Sets y to 0, on the ground plane, and leaves the rotation alone.
    /// </summary>
    static GameObject At(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// The text object itself is always active, so it shows up in Find exactly while its parent
    /// does.
    /// </summary>
    static Text MakeText(string name, GameObject parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Names count from 1: Many("Star", 3, level, false) makes Star1, Star2 and Star3 under level,
    /// all inactive.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent, bool active = true)
    {
        var list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Make(name + (i + 1), parent, active);
        }
        return list;
    }

    /// <summary>
    /// The trigger keeps the default 1 by 1 by 1 size. A runner of the same size therefore sets off
    /// OnTriggerEnter here once their centres come within one unit on every axis.
    /// </summary>
    static Collider Trigger(GameObject go)
    {
        Collider c = go.AddComponent<Collider>();
        c.isTrigger = true;
        return c;
    }

    /// <summary>A spawn point half a unit above the track, in the runner's path.</summary>
    static GameObject Point(string name, GameObject floor, float z)
    {
        // The position is set after parenting, and the floor's own position does not move it.
        GameObject p = Make(name, floor);
        p.transform.position = new Vector3(0, 0.5f, z);
        return p;
    }

    static void BuildGame()
    {
        // Every script that runs the game sits on this one object, which the status line also
        // finds by name.
        GameObject scripts = Make("ScriptsObject");
        ToolsGame tools = scripts.AddComponent<ToolsGame>();
        UpdateScore score = scripts.AddComponent<UpdateScore>();
        IaGame ia = scripts.AddComponent<IaGame>();
        AudioGame audio = scripts.AddComponent<AudioGame>();
        scripts.AddComponent<Advertising>().rewardvideoUnitid = "rewarded-video-unit";
        Make("SDK").AddComponent<SDKManager>();
        Make("EnvironmentApp").AddComponent<EnvironmentApp>();
        Make("jixv").AddComponent<jixv>();
        Make("Gift").AddComponent<RotateGift>();

        // Menus and the HUD.
        GameObject main = Make("MainMenu");
        // Only MainMenu starts active. Each other menu, with all its texts and buttons, stays out
        // of Find and updates until it is set active.
        GameObject level = Make("LevelMenu", null, false);
        GameObject pause = Make("PauseMenu", null, false);
        GameObject over = Make("GameOverMenu", null, false);
        GameObject store = Make("StoreMenu", null, false);
        GameObject store3d = Make("Store3DMenu", null, false);
        GameObject info = Make("InfoMenu", null, false);
        GameObject exitpanel = Make("ExitPanel", null, false);
        Make("Exit", main).AddComponent<Exit>().ExitUI = exitpanel;
        // Chained assignments give both fields of a pair the same object.
        tools.mainmenu = tools.mainmenuObj = main;
        tools.levelmenu = level;
        tools.pausemenu = tools.PoseMenu = pause;
        tools.gameovermenu = tools.gameOverMenu = over;
        tools.storemenu = tools.storeObj = store;
        tools.store3dmenu = tools.store3Dobj = store3d;
        tools.infomenu = info;
        tools.exitmenu = exitpanel;
        tools.buttonpauselevel = Make("PauseButton");
        tools.ShortOfCoinTip = Make("ShortOfCoinTip", null, false);
        tools.urlrate = MakeText("RateUrl", info, "https://example.org/rate");
        tools.urlinfo = MakeText("InfoUrl", info, "example.org/info");
        // The level stars start hidden, as children of a menu that is itself inactive.
        tools.starsobj = Many("Star", 3, level, false);
        // Each array holds one text per menu that shows the value; index 0 is the one the status
        // line prints.
        score.coinmenuscore = new[] { MakeText("MenuCoins", main), MakeText("LevelCoins", level) };
        score.scoreplayer = new[] { MakeText("Score", level), MakeText("GameOverScore", over) };
        score.bestscoreplayer = new[] { MakeText("BestScore", main), MakeText("GameOverBest", over) };
        score.playerlivescore = MakeText("Lives", level);
        score.AdCoin = 50;
        score.LifeBtn = Make("LifeButton", level);
        score.AddCoinBtn = Make("AddCoinButton", level);
        audio.soundon = Make("SoundOn", main);
        audio.soundoff = Make("SoundOff", main);
        audio.soundonpause = Make("SoundOnPause", pause);
        audio.soundoffpause = Make("SoundOffPause", pause);

        // The game-over menu's stars, buy, gift and earned-video widgets.
        tools.imgstars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            tools.imgstars[i] = Make("StarImage" + (i + 1), over).AddComponent<Image>();
        }
        tools.buyglowimggameovermenu = Make("BuyGlow", over);
        tools.buybtngameovermenu = Make("BuyButton", over);
        tools.giftglowimggameovermenu = Make("GiftGlow", over);
        tools.giftbtngameovermenu = Make("GiftButton", over);
        tools.gifthoursimggameovermenu = Make("GiftHours", over, false);
        tools.gifthourstxtgameovermenu = MakeText("GiftHoursText", over);
        // MakeText always leaves its object active, so the gift countdown text is hidden
        // afterwards, like its image above.
        tools.gifthourstxtgameovermenu.gameObject.SetActive(false);
        tools.wingifttxt = MakeText("WinGiftText", over);
        tools.wingiftoriginaltxt = MakeText("WinGiftOriginal", over, "You win # coins!");
        tools.earningsimggameovermenu = Make("Earnings", over);
        tools.earningstxt = MakeText("EarningsText", over);
        tools.earnedvideoglowimggameovermenu = Make("VideoGlow", over);
        tools.earnedvideobtngameovermenu = Make("VideoButton", over);
        tools.earningsvideogameovermenu = Make("VideoEarnings", over);
        tools.earningsvideotxt = MakeText("VideoEarningsText", over);

        // The store: three pages of four characters.
        tools.countslideshow = 3;
        tools.selectonimg = Many("PageOn", 3, store);
        tools.selectoffimg = Many("PageOff", 3, store);
        tools.playbutton = Make("PlayButton", store);
        tools.buybutton = Make("BuyCharacterButton", store);
        tools.buyobj = Make("BuyPanel", store);
        tools.pricebuy = MakeText("Price", tools.buyobj);
        tools.titleplayer = MakeText("CharacterName", store);
        tools.selectplayerstore = Many("StoreSlot", 12, store);
        tools.availableplayers = Many("StoreModel", 12, store3d);
        tools.playername = new string[12];
        // One price per character in store order; index 0 costs nothing.
        tools.playersprice = new[] { 0, 100, 150, 200, 250, 300, 350, 400, 500, 600, 700, 800 };
        // Character1 to Character12 are active root objects, each given one Player child below.
        // Because Character1's child is made first, a tag lookup for Player finds that child.
        tools.playersgame = Many("Character", 12, null);
        for (int i = 0; i < 12; i++)
        {
            tools.selectplayerstore[i].AddComponent<Image>();
            tools.availableplayers[i].AddComponent<PlayerStore>();
            tools.availableplayers[i].AddComponent<Renderer>();
            tools.playername[i] = "Runner " + (i + 1);
            // The CharacterController makes the runner a body that triggers react to, and its
            // Animator state is what the status line reads.
            GameObject runner = Make("Player", tools.playersgame[i], true, "Player");
            Player player = runner.AddComponent<Player>();
            runner.AddComponent<Animator>();
            runner.AddComponent<CharacterController>();
            player.screamsound = new AudioClip();
            player.deathscreamsound = new AudioClip();
            player.runnersound = new AudioClip();
        }
        // One clip object serves all four sounds.
        tools.coinsound = tools.mixcoinsound = tools.runnersound = tools.startssound = new AudioClip();
        // GetChild(0) is the runner made in the loop, so the camera follows the first character.
        Make("MainCamera").AddComponent<CameraPlayer>().player = tools.playersgame[0].transform.GetChild(0);

        // The track runs along +z from the runner's start, then turns to -x.
        ia.forwardcube = Make("ForwardCube");
        Make("PlatformsObj", null, true, "PlatformsObj").AddComponent<PlatformsObj>();
        // The first waypoint is 3 units ahead of the origin.
        Trigger(At(Make("Waypoint"), 0, 3)).gameObject.AddComponent<WaypointTrigger>();
        BuildPrefabs();
        FloorcapsuleObj capsule = Make("FloorCapsule", null, true, "Floor").AddComponent<FloorcapsuleObj>();
        // The capsule's coin point is at z 5, and the life floor's point below is at z 17.
        capsule.coincube = Point("CoinPoint", capsule.gameObject, 5);
        capsule.coinprefap = CoinPrefab;
        LifePlatform life = Make("LifeFloor", null, true, "LifePlatform").AddComponent<LifePlatform>();
        life.lifecube = Point("LifePoint", life.gameObject, 17);
        life.lifeprefap = LifePrefab;
        for (int i = 0; i < 3; i++)
        {
            FloorObj floor = Make("Floor" + (i + 1), null, true, "Floor").AddComponent<FloorObj>();
            // For i = 0, 1, 2 the coin points land at z 8, 19 and 30, the hazard points at 12, 23
            // and 34, and the star triggers at 15, 26 and 37 with numstar 0, 1 and 2.
            floor.coincube = Point("CoinPoint", floor.gameObject, 8 + 11 * i);
            // One point object serves all three hazard kinds of a floor.
            floor.boxspikescube = floor.gearcube = floor.propellercube = Point("HazardPoint", floor.gameObject, 12 + 11 * i);
            floor.coinprefap = CoinPrefab;
            floor.boxspikesprefap = SpikesPrefab;
            floor.gearprefap = GearPrefab;
            floor.propellerprefap = PropellerPrefab;
            Trigger(At(Make("StarTrigger" + (i + 1)), 0, 15 + 11 * i)).gameObject.AddComponent<StarTrigger>().numstar = i;
        }
        GameObject turn = Trigger(At(Make("WaypointLeft"), 0, 48)).gameObject;
        // Euler(0, -90, 0) turns forward (0, 0, 1) into (-1, 0, 0), so this trigger's forward
        // points along -x where the track turns at z 48.
        turn.transform.rotation = Quaternion.Euler(0, -90, 0);
        turn.AddComponent<WaypointLeftTrigger>();
        // The impact plane is 10 units past the turn along -x.
        Trigger(At(Make("ImpactPlane"), -10, 48)).gameObject.AddComponent<ImpactplaneTrigger>();
    }

    static void BuildPrefabs()
    {
        // Each prefab's trigger script points at the prefab itself, and Instantiate re-points that
        // field at the copy.
        CoinPrefab = Make("Coin", null, true, "Coin");
        CoinPrefab.AddComponent<Coins>().coinsound = new AudioClip();
        CoinPrefab.AddComponent<CoinsTrigger>().coinobj = CoinPrefab;
        Trigger(CoinPrefab);
        // The kinematic Rigidbody also makes the coin a body in the trigger check, so other
        // triggers, such as waypoints, can react to it.
        CoinPrefab.AddComponent<Rigidbody>().isKinematic = true;
        CoinPrefab.AddComponent<Renderer>();
        LifePrefab = Make("Life", null, true, "Life");
        LifePrefab.AddComponent<Lifes>().lifesound = new AudioClip();
        LifePrefab.AddComponent<LifesTrigger>().lifeobj = LifePrefab;
        Trigger(LifePrefab);
        SpikesPrefab = Make("BoxSpikes", null, true, "BoxSpikesA0");
        SpikesPrefab.AddComponent<RotateBoxspikes>().partysistem = Particles(SpikesPrefab);
        SpikesPrefab.AddComponent<BoxspikesTrigger>().boxspikesobj = SpikesPrefab;
        GearPrefab = Make("Gear", null, true, "Gear");
        GearPrefab.AddComponent<RotateGear>().partysistem = Particles(GearPrefab);
        GearPrefab.AddComponent<GearTrigger>().gearobj = GearPrefab;
        PropellerPrefab = Make("Propeller", null, true, "Propeller");
        PropellerPrefab.AddComponent<RotatePropeller>().partysistem = Particles(PropellerPrefab);
        PropellerPrefab.AddComponent<PropellerTrigger>().propellerobj = PropellerPrefab;
        foreach (GameObject prefab in new[] { CoinPrefab, LifePrefab, SpikesPrefab, GearPrefab, PropellerPrefab })
        {
            // Objects are taken out of the scene only after all their components are added, and
            // Host.MakePrefab takes out children too, such as the hazards' particles.
            Host.MakePrefab(prefab);
        }
    }

    /// <summary>A hazard's trigger box and its hidden impact particles.</summary>
    static ParticleSystem Particles(GameObject hazard)
    {
        Trigger(hazard);
        // The returned system sits on an inactive child, so lookups and messages skip it until
        // that child is set active.
        return Make("Particles", hazard, false).AddComponent<ParticleSystem>();
    }
}
