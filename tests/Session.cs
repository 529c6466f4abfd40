using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps static state (time, input, saved values, the scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new start of the host of example/, driven with its commands as a user's
/// session is.
/// </summary>
public abstract class Session
{
    protected readonly Host Host = new Host();

    protected Session()
    {
        Console.SetError(TextWriter.Null);
    }

    protected GamePlay Game
    {
        get { return Host.Game; }
    }

    protected Transform Roads
    {
        get { return GameObject.Find("Roads").transform; }
    }

    protected string Play(params string[] Commands)
    {
        return string.Join("\n", Commands.Select(Host.Execute));
    }

    protected static T Shown<T>(string Name)
    {
        return GameObject.Find(Name).GetComponent<T>();
    }

    protected static string Text(string Name)
    {
        return Shown<UnityEngine.UI.Text>(Name).text;
    }

    protected static Transform[] Children(Transform Parent)
    {
        return Enumerable.Range(0, Parent.childCount).Select(Parent.GetChild).ToArray();
    }

    protected static string[] Signs()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().Where(Root => Root.name == "Distance(Clone)")
            .Select(Sign => Sign.transform.position.x + ":" + Sign.transform.GetChild(1).GetComponent<TextMesh>().text).ToArray();
    }

    /// <summary>
    /// Lays a passenger piece of that type and picks the passenger up.
    /// </summary>
    protected void Board(int Type)
    {
        UnityEngine.Object.Instantiate(Game.RoadPassenger[Type - 1]);
        Play("enter Passenger" + Type, "run 0.02", "swipe down");
    }

    /// <summary>
    /// Puts passenger pieces at Roads' children 1 and 2, so that no other passenger piece comes.
    /// </summary>
    protected void BlockPassengers()
    {
        for (int i = 0; i < 2; i++)
        {
            UnityEngine.Object.Instantiate(Game.RoadPassenger[0]).SetParent(Roads);
        }
    }

    protected void GameOver()
    {
        Game.TargetEnergyPower = 0;
        Play("run 12");
    }
}
