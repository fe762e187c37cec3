// Starts the game as the engine's player would: loads scene 0 of the build's scenes and runs frames,
// taking the player's input as typed commands, one a line on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public const string PrefsFile = "game.prefs";

    public static void Main(string[] args)
    {
        Engine.Boot(args.Length > 0 ? args[0] : PrefsFile, Scenes.BuildList);
        string line;
        while (Engine.running && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>wait S, click NAME, key K S, swipe DX DY or look.</summary>
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0] + "/" + words.Length)
        {
            case "wait/2":
                Engine.Seconds(Number(words[1]));
                break;
            case "click/2":
                Click(words[1]);
                break;
            case "key/3":
                var key = Enum.Parse<KeyCode>(words[1], true);
                Input.Press(key);
                Engine.Seconds(Number(words[2]));
                Input.Release(key);
                break;
            case "swipe/3":
                Input.Swipe(new Vector2(Number(words[1]), Number(words[2])));
                Engine.Frames(1);
                break;
            case "look/1":
                Look();
                break;
            default:
                Console.WriteLine("commands: wait S, click NAME, key W|A|S|D|Space S, swipe DX DY, look");
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>Clicks, for one frame, the centre of the active object NAME as the main camera sees
    /// it, or else the GUI button with that text.</summary>
    static void Click(string name)
    {
        var target = Engine.Live().FirstOrDefault(o => o.name == name);
        var button = GUI.drawn.FirstOrDefault(d => d.button && d.text == name);
        if (target != null && Camera.main != null)
            Input.Click(Camera.main.WorldToScreenPoint(target.transform.position));
        else if (button.text != null)
            Input.Click(new Vector3(button.rect.x + button.rect.width / 2, Screen.height - button.rect.y - button.rect.height / 2, 0));
        else
        {
            Console.WriteLine("nothing to click: " + name);
            return;
        }
        Engine.Frames(1);
    }

    static void Look()
    {
        Console.WriteLine("scene " + Scenes.BuildList[Application.loadedLevel].name + ", volume " + AudioListener.volume);
        foreach (var o in Engine.Live())
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1:0.##} {2:0.##}", Path(o.transform), o.transform.position.x, o.transform.position.z));
        foreach (var drawn in GUI.drawn)
            Console.WriteLine("  gui " + (drawn.button ? "button " : "box ") + drawn.text);
    }

    static string Path(Transform transform)
    {
        return transform.parent == null ? transform.name : Path(transform.parent) + "/" + transform.name;
    }
}
