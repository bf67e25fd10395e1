using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as the start does: frames, keys, clicks and collisions.</summary>
static class Play
{
    public static StringWriter Log = new StringWriter();

    static Play() { Scenes.Register(); }

    /// <summary>A fresh start: no PlayerPrefs, no ad network ready, billing unpaid.</summary>
    public static void Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.initialized = false;
        InAppBilling.Paid = false;
        Then(scene);
    }

    /// <summary>Loads the scene as the game does, keeping what came before.</summary>
    public static void Then(string scene)
    {
        Log = new StringWriter();
        Console.SetOut(Log);
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++) Engine.Frame();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<Text>(name).text; }

    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Engine.Frame();
    }

    public static void Click(string name, string method, string arg = null)
    {
        Find(name).SendMessage(method, arg);
        Engine.Frame();
    }

    public static void Collide(string a, string b)
    {
        Engine.Collide(Find(a), Find(b));
        Engine.Frame();
    }

    /// <summary>Four hits wreck the car; the revive screen comes 3 s later.</summary>
    public static void Wreck()
    {
        for (int i = 0; i < 4; i++) Collide("Player", "RacerBody");
    }

    /// <summary>How often the log holds that text.</summary>
    public static int Count(string text) { return Log.ToString().Split(text).Length - 1; }
}
