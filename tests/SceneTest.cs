// Each test starts the engine stand-in afresh, builds the scene that the host builds and drives it
// with the host's own calls, reading what the stand-ins print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Console.SetOut(output);
        UnityEngine.Random.seed = 1;
    }

    /// <summary>
    /// Builds and starts the scene, after the prefs a test has set.
    /// </summary>
    protected static void Start()
    {
        GameScene.Build();
        Host.Wait(1);
    }

    protected static Player player
    {
        get { return Player.self; }
    }

    protected static bool Shown(string path)
    {
        return Host.Find(path) != null;
    }

    protected static string Text(string path)
    {
        return Host.Find(path).GetComponent<UILabel>().text;
    }

    protected static void Play()
    {
        Host.Click("Start");
        Host.Click("Play");
    }

    /// <summary>
    /// A trigger of type T across the three lanes, some metres ahead of the player.
    /// </summary>
    protected static T Ahead<T>(float metres) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = player.transform.position + player.transform.forward * metres;
        go.AddComponent<Collider>().size = new Vector3(10, 4, 1);
        T trigger = go.AddComponent<T>();
        Engine.Load(go);
        return trigger;
    }
}
