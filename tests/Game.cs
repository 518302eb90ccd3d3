using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes on a fresh engine and reaches into them as a player would.</summary>
static class Game
{
    /// <summary>What the game printed since the reset.</summary>
    public static StringWriter Log;

    /// <summary>A fresh engine, prefs set as a stored game would have them, then the game scene.</summary>
    public static void Start(bool android = false, params (string key, int value)[] prefs)
    {
        Host.Reset();
        Log = new StringWriter();
        Console.SetOut(Log);
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        foreach (var p in prefs)
        {
            PlayerPrefs.SetInt(p.key, p.value);
        }
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Game);
        Host.Frame();
    }

    /// <summary>A stored game past its first launch.</summary>
    public static (string, int) Stored = ("KeyGamefirsttime", Global.ikeycodefirsttime);

    public static T Scripts<T>() => GameObject.Find("ScriptsObject").GetComponent<T>();
    public static ToolsGame Tools => Scripts<ToolsGame>();
    public static UpdateScore Score => Scripts<UpdateScore>();
    public static GameObject Runner => GameObject.FindGameObjectWithTag("Player");
    public static Player Player => Runner.GetComponent<Player>();
    public static PlatformsObj Platforms => GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static bool Active(string name) => GameObject.Find(name) != null;
    public static int Count(string text) => Log.ToString().Split(text).Length - 1;
    public static void Send(string method, string arg = null) => Program.Send("ScriptsObject", method, arg);

    /// <summary>Starts the run, then leaves the track empty of coins, hazards and lives.</summary>
    public static void Play()
    {
        Send("playmainmenuGame");
        Platforms.destroyObjs();
    }

    /// <summary>The Android back key, for one frame.</summary>
    public static void Back()
    {
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
    }

    public static GameObject Put(GameObject prefab, float z)
    {
        return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0.5f, z), Quaternion.identity);
    }

    /// <summary>Rebuilds the platforms until the first floor's hazard is of this kind.</summary>
    public static GameObject Spawn(string tag)
    {
        for (int i = 0; i < 1000; i++)
        {
            Platforms.createObjs();
            GameObject hazard = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(h => h.transform.position.z < 13);
            if (hazard != null)
            {
                return hazard;
            }
        }
        throw new InvalidOperationException("no " + tag + " spawned");
    }

    /// <summary>Runs frames until the condition holds; the seconds it took.</summary>
    public static float RunUntil(Func<bool> done, float most = 30)
    {
        float start = Time.time;
        for (int i = 0; i < most / Host.Step && !done(); i++)
        {
            Host.Frame();
        }
        Assert.True(done(), "not reached in " + most + " s");
        return Time.time - start;
    }

    /// <summary>Plays with one life left into spikes, until the game-over menu opens.</summary>
    public static void Over(params (string key, int value)[] prefs)
    {
        Start(false, prefs);
        PlayToGameOver();
    }

    /// <summary>Starts a run with one life left into spikes, until the game-over menu opens.</summary>
    public static void PlayToGameOver()
    {
        Play();
        PlayerPrefs.SetInt("KeyPlayerLives", 1);
        Put(Scenes.SpikesPrefab, 2);
        RunUntil(() => Active("GameOverMenu"));
    }

    public static bool Anim(string state) => Runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    public static void NoExceptions() => Assert.Empty(Host.Exceptions.Select(e => e.ToString()));
}
