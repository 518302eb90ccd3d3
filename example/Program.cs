/*
 * Runs the game from the console. It picks the platform from the arguments, loads saved prefs,
 * registers the scenes, asks for the splash scene and runs one frame. It then reads one command
 * per line until a script quits, input ends or the line is quit. Run parses each command and moves
 * time forward through Host, and Send plays a button press or an activity message by reflection.
 * After every command a status line is built by looking objects up by name and tag, and on the way
 * out the prefs go back to the same file.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part of Unity and no more: it loads the splash scene, which loads the game, and
/// passes typed commands to the scripts as taps, keys and the Android activity would.
/// </summary>
public static class Program
{
    const string PrefsFile = "playerprefs.txt";
    const string Help = "Commands: wait SECONDS | key NAME | send OBJECT METHOD [ARG] | quit";
    static readonly string[] Menus = { "MainMenu", "LevelMenu", "PauseMenu", "GameOverMenu", "StoreMenu",
        "InfoMenu", "ExitPanel", "ShortOfCoinTip" };
    static readonly string[] States = { "runaction", "jumpaction", "downaction", "crouchaction", "Grounded" };

    public static int Main(string[] args)
    {
        // Any argument equal to Android switches the platform before any scene script has run.
        if (args.Contains("Android"))
        {
            Application.platform = RuntimePlatform.Android;
        }
        Host.LoadPrefs(PrefsFile);
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Splash);
        // The load takes effect only in the next frame, so this frame builds the splash scene and
        // runs its Awake and Start before the first status line.
        Host.Frame();
        Console.WriteLine(Help);
        Console.WriteLine(Status());
        string line;
        // ReadLine gives null at end of input; quit may have spaces around it, and an empty line
        // splits into no words and prints the help.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Console.WriteLine(Status());
        }
        Host.SavePrefs(PrefsFile);
        return 0;
    }

    static void Run(string[] words)
    {
        float seconds;
        KeyCode key;
        // The seconds are read in the invariant culture, so 0.5 parses on any locale; Host rounds
        // to frames of 0.02 s, so wait 0.5 runs 25 frames and wait 0.001 runs none.
        if (words.Length == 2 && words[0] == "wait"
            && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Host.RunSeconds(seconds);
        }
        else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key))
        {
            // The press counts only in the next frame, which runs at once; Enum.TryParse also
            // takes the number, so key 27 is Escape.
            Host.PressKey(key);
            Host.Frame();
        }
        else if ((words.Length == 3 || words.Length == 4) && words[0] == "send")
        {
            // A fourth word is the single argument; five or more words fall through to the help.
            Send(words[1], words[2], words.Length == 4 ? words[3] : null);
        }
        else
        {
            Console.WriteLine(Help);
        }
    }

    /// <summary>
    /// What a UI button does, and what the Android activity does with UnitySendMessage: calls the
    /// method on the behaviours of the active object, the text converted to its parameter type,
    /// then runs one frame.
    /// </summary>
    public static void Send(string objectName, string method, string arg = null)
    {
        GameObject target = GameObject.Find(objectName);
        bool received = false;
        // A name with no active object gives an empty loop and the message below.
        foreach (MonoBehaviour b in target == null ? new MonoBehaviour[0] : target.transform.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                continue;
            }
            // Only the first parameter's type is used; it is null for a method with none, and the
            // text is then passed along unconverted.
            Type type = m.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
            try
            {
                // For an int parameter "3" becomes 3; a missing argument for a value type throws
                // InvalidCastException, and text that does not parse throws FormatException.
                object value = type == null || type == typeof(object) ? arg : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                received = Host.Send(b, method, value);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException)
            {
                // This returns without running a frame, and behaviours earlier on the object may
                // already have taken the call.
                Console.WriteLine(method + " takes a " + type.Name + ", not '" + arg + "'");
                return;
            }
        }
        if (!received)
        {
            Console.WriteLine("No active object " + objectName + " has a method " + method);
        }
        Host.Frame();
    }

    static string Status()
    {
        GameObject scripts = GameObject.Find("ScriptsObject");
        UpdateScore score = scripts == null ? null : scripts.GetComponent<UpdateScore>();
        // Blank in the splash scene or whenever ScriptsObject is inactive; only the first text of
        // each array is shown.
        string hud = score == null ? "" : string.Format(" coins={0} score={1} best={2} lives={3}",
            score.coinmenuscore[0].text, score.scoreplayer[0].text, score.bestscoreplayer[0].text, score.playerlivescore.text);
        GameObject runner = GameObject.FindGameObjectWithTag("Player");
        Animator anim = runner == null ? null : runner.GetComponent<Animator>();
        // Only the first of States that the base layer is in gets named; any other state prints an
        // empty anim=.
        string player = runner == null ? "" : " player=" + runner.transform.position + " anim="
            + States.FirstOrDefault(s => anim.GetCurrentAnimatorStateInfo(0).IsName(s));
        return string.Format(CultureInfo.InvariantCulture, "t={0:F2} scale={1}{2} menus=[{3}]{4}", Time.time, Time.timeScale, hud,
            string.Join(",", Menus.Where(n => GameObject.Find(n) != null)), player);
    }
}
