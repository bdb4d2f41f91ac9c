using StandIn;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world with the example's scenes registered.</summary>
public abstract class World
{
    protected World()
    {
        Engine.Reset();
        AdManager.reviveVideoWatched = false;
        Scenes.Register();
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static MainMenu Menu()
    {
        Engine.Load("MainMenu");
        Engine.Frame();
        return Find<MainMenu>();
    }

    /// <summary>Starts a level from the menu and waits until the truck has read its finish points.</summary>
    protected static Levels Play(int level)
    {
        Engine.Load("MainMenu");
        PlayerPrefs.SetInt("Level", level);
        Engine.Load("GamePlay");
        Engine.Run(1.1f);
        return Find<Levels>();
    }

    /// <summary>The truck stays in the open finish spot, one physics step at a time, until the stop counts.</summary>
    protected static void Deliver(int stops = 1)
    {
        var truck = GameObject.FindWithTag("Player");
        var arrow = truck.GetComponent<ArrowPointer>();
        for (int s = 0; s < stops; s++)
        {
            var spot = GameObject.FindWithTag("Finish").GetComponent<Collider>();
            int left = arrow.CheckPoint;
            for (int i = 0; i < 200 && arrow.CheckPoint == left; i++)
            {
                truck.SendMessage("OnTriggerStay", spot);
                Engine.Frame();
            }
        }
    }

    protected static Levels Complete(int level)
    {
        var l = Play(level);
        l.onDone();
        Deliver(level == 0 ? 1 : 3);
        Engine.Run(3.1f);
        return l;
    }
}
