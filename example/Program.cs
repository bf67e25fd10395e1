/*
 * Drives the game from the console. Main registers the scene builders, queues Splash and plays one
 * frame, which builds that scene; its Start calls come with the next frame. Each input line then
 * goes to Run, which turns the first word into engine calls and mostly ends with Wait, which steps
 * frames and prints every Text that changes. Bad input surfaces as one of three exception kinds,
 * which Main reports before reading on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Loads Splash, then plays the commands read from standard input,
/// one a line, and prints what each did.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Splash");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            // A missing word gives IndexOutOfRangeException, a bad number FormatException, and an
            // unknown key name or object ArgumentException; each prints a message and reading goes
            // on, while any other exception ends the program.
            try { Run(words); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("could not do that: " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Parsed with the invariant culture, so the decimal mark is always a dot; wait 0.5
                // plays 30 frames.
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                // The key counts as down only in the next frame, so the single frame of Wait(0) is
                // the one where GetKeyDown sees it.
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                Wait(0);
                Console.WriteLine("pressed " + words[1]);
                break;
            case "click":
                // Calls the named method through SendMessage, with the fourth word as a string
                // argument or null when there is none; further words are echoed but not passed.
                Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                Wait(0);
                Console.WriteLine("clicked " + string.Join(" ", words.Skip(1)));
                break;
            case "collide":
                Engine.Collide(Find(words[1]), Find(words[2]));
                Wait(0);
                Console.WriteLine(words[1] + " collided with " + words[2]);
                break;
            case "pref":
                // A whole number is stored with SetInt and anything else as one string of all
                // remaining words, so pref NAME 5 gives the int 5 and pref NAME red car the string
                // red car.
                if (int.TryParse(words[2], out int number)) PlayerPrefs.SetInt(words[1], number);
                else PlayerPrefs.SetString(words[1], string.Join(" ", words.Skip(2)));
                Console.WriteLine(words[1] + " = " + string.Join(" ", words.Skip(2)));
                break;
            case "load":
                // The switch happens at the end of the one frame Wait(0) plays; the new objects'
                // Start follows in the next frame.
                Application.LoadLevel(words[1]);
                Wait(0);
                break;
            case "show":
                if (words.Length > 1) ShowObject(Find(words[1]));
                else Show();
                break;
            default:
                Console.WriteLine("unknown command " + words[0] + ": wait, key, click, collide, pref, load or show");
                break;
        }
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) throw new ArgumentException("no active object " + name);
        return go;
    }

    /// <summary>Plays that many seconds of frames at 60 a second (one frame for 0), printing each
    /// change of an active text as it comes.</summary>
    static void Wait(float seconds)
    {
        Dictionary<Text, string> before = Texts();
        // Rounded seconds × 60, at least one: wait 0 and wait 0.001 each play one frame, wait 1
        // plays 60.
        int frames = Math.Max(1, (int)Math.Round(seconds * 60));
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            Dictionary<Text, string> now = Texts();
            // A text seen last frame prints when its string changed; a text new this frame, such
            // as one on a screen just switched on, prints only when it is not empty.
            foreach (KeyValuePair<Text, string> text in now)
                if (before.TryGetValue(text.Key, out string old) ? old != text.Value : text.Value != "")
                    Console.WriteLine("  " + text.Key.gameObject.name + ": " + text.Value);
            before = now;
        }
        if (seconds > 0) Console.WriteLine("waited " + seconds + " s");
    }

    static Dictionary<Text, string> Texts()
    {
        return UnityEngine.Object.FindObjectsOfType<Text>().ToDictionary(t => t, t => t.text);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        foreach (KeyValuePair<string, object> pref in PlayerPrefs.values)
            Console.WriteLine("  " + pref.Key + " = " + pref.Value);
    }

    static void ShowObject(GameObject go)
    {
        Console.WriteLine(go.name + " at " + go.transform.position + ", tag " + go.tag);
        foreach (Component c in go.components.Where(c => !(c is Transform)))
        {
            IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.DeclaringType != typeof(UnityEngine.Object))
                .Select(f => f.Name + " " + Describe(f.GetValue(c)));
            // Keeps properties that Component's subclasses declare, except Behaviour's, and drops
            // indexers, which GetValue cannot read without arguments.
            IEnumerable<string> properties = c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && p.DeclaringType != typeof(Behaviour) && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + " " + Describe(p.GetValue(c)));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Concat(properties)));
        }
    }

    static string Describe(object value)
    {
        if (value is Component c) return c ? c.gameObject.name : "none";
        if (value is UnityEngine.Object o) return o ? o.name : "none";
        // Long arrays give only their count, e.g. the 101-point track prints [101 items]; shorter
        // ones are described item by item.
        if (value is Array array && array.Length > 10) return "[" + array.Length + " items]";
        if (value is Array items) return "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]";
        if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
        return value == null ? "none" : value.ToString();
    }
}
