// The game's start in place of Unity: it registers the scenes, then does the engine's part for one
// session played as a player would (frames, button presses, trigger contacts) and prints each step.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

static class Program
{
    static void Step(string what)
    {
        var dialogs = Engine.Objects.Where(go => go.activeInHierarchy && go.name.EndsWith("Dialog")).Select(go => go.name);
        Console.WriteLine($"== {what} | scene {SceneManager.GetActiveScene().name}, coins {PlayerPrefs.GetInt("Coins")}, " +
            $"fuel {FuelScript.Fuel}, LevelLock {PlayerPrefs.GetInt("LevelLock")}, dialogs: {string.Join(", ", dialogs)}");
    }

    /// <summary>The truck stays in each open finish spot, one physics step at a time, until its stop counts.</summary>
    static void Deliver()
    {
        var truck = GameObject.FindWithTag("Player");
        var arrow = truck.GetComponent<ArrowPointer>();
        while (arrow.CheckPoint > 0)
        {
            var spot = GameObject.FindWithTag("Finish").GetComponent<BoxCollider>();
            int before = arrow.CheckPoint;
            int steps = 0;
            for (; steps < 500 && arrow.CheckPoint == before; steps++)
            {
                truck.SendMessage("OnTriggerStay", spot);
                Engine.Frame(0.02f);
            }
            Step("stop delivered after " + steps + " steps, " + arrow.CheckPoint + " left");
        }
    }

    static Levels PlayLevel()
    {
        Engine.Run(1.5f);
        var levels = Object.FindObjectOfType<Levels>();
        Step("level " + PlayerPrefs.GetInt("Level") + " started, instructions \"" + levels.instructions.text + "\"");
        levels.onDone();
        Engine.Run(1f);
        Step("Done pressed, timer " + levels.TxtTimer.text);
        Deliver();
        Engine.Run(3.5f);
        Step("level complete");
        return levels;
    }

    static void Main()
    {
        Scenes.Register();
        Engine.Load("MainMenu");
        Engine.Run(2.5f);
        Step("first launch");
        Object.FindObjectOfType<MainMenu>().BtnPlay();
        Engine.Frame();
        Step("Play");
        Engine.Frame();
        PlayLevel().BtnMenu();
        Engine.Run(2.5f);
        Step("back in the menu");

        var menu = Object.FindObjectOfType<MainMenu>();
        menu.BtnPlay();
        Engine.Frame();
        Step("Play: truck selection");
        menu.CarSelect();
        Engine.Frame();
        Step("truck chosen: level list");
        menu.BtnLevel(1);
        Engine.Frame();
        Engine.Frame();
        PlayLevel().BtnMenu();
        Engine.Run(0.5f);
        Step("back in the menu");
    }
}
