using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is shared: tests run one at a time, each on a data folder of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A play of the example, from its start, with the commands a player types.</summary>
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly string data = Path.Combine(Path.GetTempPath(), "runner-tests", Guid.NewGuid().ToString("N"));
    protected Host host;

    protected Play()
    {
        UnityEngine.Random.InitState(7);
        host = new Host(data, output);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) host.Run(command);
        return output.ToString().Substring(start);
    }

    /// <summary>Returns what the action printed.</summary>
    protected string Capture(Action action)
    {
        int start = output.GetStringBuilder().Length;
        action();
        return output.ToString().Substring(start);
    }

    /// <summary>From the menu into the game, through its countdown.</summary>
    protected string StartGame() { return Run("click StartCLick", "wait 3.1"); }

    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
    protected static HeroController Hero { get { return Get<HeroController>("Hero"); } }

    /// <summary>Into the game with no enemy spawning, and only the given slots of the pool in play, at these x positions.</summary>
    protected string StartAlone(params (string name, float x)[] slots)
    {
        string printed = Run("click StartCLick");
        Get<EnnemyManager>("EnemyPool").timeSpawnEnemy = 1000;
        printed += Run("wait 0.02");
        foreach (var t in Get<EnnemyManager>("EnemyPool").ennemys) t.gameObject.SetActive(false);
        foreach (var (name, x) in slots)
        {
            var slot = Find(name);
            slot.transform.localPosition = new Vector3(x, slot.transform.localPosition.y);
            slot.SetActive(true);
        }
        return printed + Run("wait 3.08");
    }
}
