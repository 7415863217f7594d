using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as the program does, in a fresh engine with the scripts' statics at their
/// defaults and its own working folder for PlayerPrefs.txt, at the splash scene; it ends with no script
/// exception printed.</summary>
public abstract class PlayerTest : IDisposable
{
    protected readonly Player player;
    readonly string home = Directory.GetCurrentDirectory();
    readonly string folder = Directory.CreateTempSubdirectory("game-test").FullName;

    protected PlayerTest()
    {
        Directory.SetCurrentDirectory(folder);
        EngineHost.Reset();
        foreach (var field in typeof(GameManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        player = new Player();
        player.Load(0);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
        Assert.Empty(EngineHost.Errors);
    }

    /// <summary>From the splash straight into the game scene, with the kept music and settings objects.</summary>
    protected void StartGame(int coins = 0)
    {
        PlayerPrefs.SetInt("currentCurrency", coins);
        player.Load(3);
    }

    protected T Get<T>(string name) => player.Find(name).GetComponent<T>();
    protected string Label(string name) => Get<Text>(name).text;
    protected bool Active(string name) => player.Find(name).activeInHierarchy;
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>One enemy of a kind, made from the wave manager's prefab where the test needs it.</summary>
    protected EnemyController Spawn(int kind, float x, float y) =>
        UnityEngine.Object.Instantiate(Find<WaveManager>().Enemy[kind - 1], new Vector3(x, y), Quaternion.identity).GetComponent<EnemyController>();
}
