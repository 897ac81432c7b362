using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with its own save folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", SaveDir);
        Environment.SetEnvironmentVariable("GAME_ASSETS_DIR", null);
        EngineLoop.Reset();
    }

    public virtual void Dispose()
    {
        EngineLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", null);
        Environment.SetEnvironmentVariable("GAME_ASSETS_DIR", null);
        if (Directory.Exists(SaveDir))
            Directory.Delete(SaveDir, true);
    }

    /// <summary>
    /// As the player does: the start object, then the frame loop.
    /// </summary>
    protected static void StartGame(float seconds = 5)
    {
        new GameObject("Game").AddComponent<Game>();
        EngineLoop.Run(seconds);
    }

    /// <summary>
    /// Quits as the player does, then starts again from the save.
    /// </summary>
    protected static void Reload()
    {
        EngineLoop.Quit();
        EngineLoop.Reset();
        StartGame();
    }

    protected static GData Data => ConfigMgr.Instance._gdata;

    /// <summary>
    /// A button's onClick, then a frame, as the player's click does.
    /// </summary>
    protected static void Click(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        EngineLoop.Step();
    }

    /// <summary>
    /// Pointer down on an object's handlers, then a frame, as the player's press does.
    /// </summary>
    protected static void Press(string path)
    {
        foreach (IPointerDownHandler handler in GameObject.Find(path).GetComponents<IPointerDownHandler>())
            handler.OnPointerDown(null);
        EngineLoop.Step();
    }

    protected static string TextOf(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }
}
