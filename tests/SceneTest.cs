using System;
using UnityEngine;

/// <summary>Each test starts from an empty engine and a loaded scene.</summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Engine.Reset();
        UnityEngine.SceneManagement.SceneManager.LoadScene("SEF_Level_Map_Easy");
    }

    public void Dispose() => Engine.Reset();
}
