using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene, PlayerPrefs and the panel stack are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs, no panels and fresh caches.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        UIManager.m_stack.Clear();
        AudioManager.Instance.sources.Clear();
        ScriptObjectManager._instance = null;
        AtlasManager._instance = null;
    }

    protected static string Output(Action action)
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    protected static Player PlayerAt(LevelControl level, float x, float y)
    {
        var player = level.GetComponentInChildren<Player>();
        player.transform.position = new Vector3(x, y, 0);
        return player;
    }

    /// <summary>
    /// Writes a Resources file beside the tests for the length of one action.
    /// </summary>
    protected static void WithResource(string path, string json, Action action)
    {
        var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
        File.WriteAllText(file, json);
        try
        {
            action();
        }
        finally
        {
            File.Delete(file);
        }
    }
}
