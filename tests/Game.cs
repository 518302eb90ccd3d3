using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game scene on a fresh engine and reaches into it as a player would.</summary>
static class Game
{
    /// <summary>What the game printed since the start.</summary>
    public static StringWriter Log;

    public static void Start(bool android = false)
    {
        Host.Reset();
        Log = new StringWriter();
        System.Console.SetOut(Log);
        if (android)
        {
            Application.platform = RuntimePlatform.Android;
        }
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Game);
        Host.Frame();
    }

    public static T Scripts<T>() => GameObject.Find("ScriptsObject").GetComponent<T>();
    public static ToolsGame Tools => Scripts<ToolsGame>();
    public static UpdateScore Score => Scripts<UpdateScore>();
    public static GameObject Runner => GameObject.FindGameObjectWithTag("Player");
    public static PlatformsObj Platforms => GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static bool Active(string name) => GameObject.Find(name) != null;

    /// <summary>Starts the run, then leaves the track empty of coins, hazards and lives.</summary>
    public static void Play()
    {
        Program.Send("ScriptsObject", "playmainmenuGame");
        Platforms.destroyObjs();
    }

    public static GameObject Put(GameObject prefab, float z)
    {
        return (GameObject)Object.Instantiate(prefab, new Vector3(0, 0.5f, z), Quaternion.identity);
    }

    public static bool Anim(string state) => Runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    public static void NoExceptions() => Assert.Empty(Host.Exceptions.Select(e => e.ToString()));
}
