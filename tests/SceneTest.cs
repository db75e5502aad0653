using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>The tests' one helper: each test starts from an empty engine and a loaded scene, and builds
/// what else it needs with example/Level.cs and these few calls.</summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Engine.Reset();
        UnityEngine.SceneManagement.SceneManager.LoadScene("SEF_Level_Map_Easy");
        CookieDraws(new bool[20]);
    }

    /// <summary>Seeds Random so that the next hits on a plain balloon turn it into the cookie balloon, or
    /// not, in this order.</summary>
    protected static void CookieDraws(params bool[] cookie)
    {
        int seed = Enumerable.Range(0, 100000).First(s =>
        {
            UnityEngine.Random.InitState(s);
            return cookie.All(c => (UnityEngine.Random.Range(0, 10) <= 1) == c);
        });
        UnityEngine.Random.InitState(seed);
    }

    public void Dispose() => Engine.Reset();

    /// <summary>Inactive objects T0, T1, … that serve as prefabs whose copies can be counted.</summary>
    protected static GameObject[] Markers(int count) => Enumerable.Range(0, count).Select(i => Level.Inactive("T" + i)).ToArray();

    protected static int Clones(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == name + "(Clone)");

    protected static void Steps(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Engine.Step(seconds);
    }

    /// <summary>What the game writes to the log while the action runs.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    protected static T Component<T>(string name, params (string field, object value)[] fields) where T : Component =>
        Level.Add<T>(new GameObject(name), fields);

    /// <summary>The "VALDAVIO Canvas" with Player_Pause and the objects it switches.</summary>
    protected static Player_Pause PauseCanvas(GameObject spawner) =>
        Level.Add<Player_Pause>(new GameObject("VALDAVIO Canvas"), ("spawnerObject", spawner), ("canvas1", new GameObject("Canvas1")),
            ("canvas2", new GameObject("Canvas2")), ("optionsMenu", new GameObject("Options")), ("pauseMenu", new GameObject("PauseMenu")),
            ("cantPlaceText", new GameObject("CantPlaceText")), ("cancelText", new GameObject("CancelText")));
}
