using System.Linq;
using UnityEngine;
using Xunit;
using static System.FormattableString;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the host's scenes through its commands, as a player would.</summary>
public abstract class Play
{
    /// <summary>Starts the game at the main menu and, for another index, loads that scene from it.</summary>
    protected static void Scene(int index, bool online = false)
    {
        PlayerPrefs.DeleteAll();
        Random.InitState(7);
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Host.Start(0);
        if (index != 0)
        {
            Application.LoadLevel(index);
            Host.Frame();
        }
        Debug.log.Clear();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Assert.True(Host.Do(command), command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static Vector3 At(string name) => Find(name).transform.position;
    protected static string Tap(string name) => Invariant($"tap {At(name).x} {At(name).y}");
    protected static string Hold(string name, float seconds) => Invariant($"hold {At(name).x} {At(name).y} {seconds}");

    protected static void DragTo(GameObject g, Vector3 to)
    {
        var from = g.transform.position;
        Do(Invariant($"drag {from.x} {from.y} {to.x} {to.y}"));
    }

    /// <summary>Presses g, moves it to the point, and lets go in a frame that runs the given number of physics steps.</summary>
    protected static void DropIn(int steps, GameObject g, Vector3 to)
    {
        foreach (var at in new[] { g.transform.position, to })
        {
            Host.Point(at.x, at.y);
            Input.held = true;
            Host.Frame();
        }
        Input.held = false;
        Engine.Frame(steps);
        Host.Frame();
    }

    protected static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;
    protected static bool Logged(string line) => Debug.log.Contains(line);
    protected static void NoErrors() => Assert.DoesNotContain(Debug.log, line => line.StartsWith("Error"));
    protected static GameObject Newest<T>() where T : class => Engine.Scene.LastOrDefault(g => g.GetComponent<T>() != null);
}
