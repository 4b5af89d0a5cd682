using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared prefs, time scale 1 and level 0, and plays the scenes that the
/// example builds through the engine stand-in's player loop, 60 frames a second.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        MyGameConstants.currentLevel = 0;
        Host.quit = false;
        Host.output.Clear();
        Scenes.Register();
    }

    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        // Runs one frame so the new scene gets its first frame before the test inspects it.
        Host.Frame(1 / 60f);
    }

    protected static void Wait(float seconds)
    {
        // Rounds to whole frames, so 5.1 s gives 306 frames and 0.5 s gives 30.
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
            Host.Frame(1 / 60f);
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static bool Active(string name) => Host.Find(name).activeSelf;
    protected static bool Printed(string line) => Host.output.Contains(line);
    /// <summary>
    /// Passes the other object's Collider as the argument, as the engine does for trigger handlers.
    /// </summary>
    protected static void Trigger(string message, string trigger, GameObject other) => Find(trigger).SendMessage(message, other.GetComponent<Collider>());
    protected static void Enter(string trigger, GameObject other) => Trigger("OnTriggerEnter", trigger, other);
    protected static void Exit(string trigger, GameObject other) => Trigger("OnTriggerExit", trigger, other);
    protected static void Hit(string other) => Car.SendMessage("OnCollisionEnter", new Collision(Find(other)));
    protected static Gamehandler Game => Get<Gamehandler>("GameHandler");
    /// <summary>
    /// Reads Game each time, so it follows the current selectedCar.
    /// </summary>
    protected static GameObject Car => Game.availableCars[Game.selectedCar];

    // Loads GamePlay at the level, waits out the objective dialogue and clicks OK.
    protected static void StartLevel(int level)
    {
        MyGameConstants.currentLevel = level;
        Load("GamePlay");
        Wait(5.1f);
        Game.okButtonClicked();
    }

    protected static void TakeCheckpoints()
    {
        for (int i = 0; i < 3; i++)
        {
            Enter("Checkpoint" + i, Car);
            Wait(0.5f);
        }
    }

    protected static void EnterSensors()
    {
        // Enters Sensor1 through Sensor4 within the same frame, with no wait between them.
        for (int i = 1; i <= 4; i++)
            Enter("Sensor" + i, Car);
    }
}
