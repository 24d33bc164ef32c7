/*
 * A base class that gives each test a freshly booted program. The constructor resets the static
 * Engine, points both data paths at a new temp folder, clears the SDK log and calls Restart.
 * Dispose resets the engine again and deletes the folder. Test parallelism is turned off because
 * the engine and the singletons are shared static state.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew, as the host does, on empty saved data.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// The Guid makes a new folder for each test instance, so saved data never carries over between
    /// tests.
    /// </summary>
    private readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        Application.dataPath = dataPath;
        SDKs.AndroidSDK.Log.Clear();
        Restart();
    }

    /// <summary>
    /// A new start of the program: fresh managers, the Loading scene, then the Game scene.
    /// </summary>
    protected static void Restart()
    {
        Engine.Reset();
        foreach (Type type in typeof(SkinMgr).Assembly.GetTypes())
        {
            // Clears every static field named _instance across the game assembly, so each
            // singleton is built anew. Types that have no such field give null and are skipped.
            type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, null);
        }
        GameScene.Start();
        // Runs frames until Launch exists, which marks the Game scene opening, then runs one more
        // frame.
        while (Engine.Find("Launch") == null)
        {
            Engine.Frame(Commands.FrameTime);
        }
        Engine.Frame(Commands.FrameTime);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line, TextWriter.Null);
        }
    }

    protected static GameObject Find(string path)
    {
        GameObject go = Engine.Find(path);
        // A missing path fails the test here. Checks that expect null call Engine.Find directly.
        Assert.NotNull(go);
        return go;
    }

    protected static T Get<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>();
    }

    protected static string Text(string path)
    {
        return Get<UnityEngine.UI.Text>(path).text;
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(dataPath))
            Directory.Delete(dataPath, true);
    }
}
