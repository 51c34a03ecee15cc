using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: one test at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected readonly List<(string message, LogType type)> logs = new List<(string, LogType)>();

    protected SceneTest()
    {
        Engine.Reset();
        Application.logMessageReceived += (message, stackTrace, type) => logs.Add((message, type));
    }

    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    protected static T Make<T>(string name = "Object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // The player as the level scene builds it, without its script.
    protected static GameObject Player(float x = 0f)
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(x, 0f, 0f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CapsuleCollider2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        return player;
    }

    // Sets a field as the inspector would, private [SerializeField] ones too.
    protected static void Wire(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
