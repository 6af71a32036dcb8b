// The start: does the engine's part. Registers the game's scenes, loads the one named on the
// command line (Menu by default) and runs frames driven by the commands read from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string Usage = "commands: tap X Y | hold X Y SECONDS | escape | drag DX DY | aim NAME | wait SECONDS | screen";

    public static void Main(string[] args)
    {
        Scenes.Register();
        FrameLoop.Load(args.Length > 0 ? args[0] : "Menu");
        FrameLoop.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>Runs one command: input for the frames it runs, or a look at the scene.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length > 0 ? words[0] : "")
            {
                case "":
                    break;
                case "tap":
                    Input.TouchDown(new Vector2(Number(words[1]), Number(words[2])));
                    FrameLoop.Step();
                    Input.TouchUp();
                    FrameLoop.Step();
                    break;
                case "hold":
                    float seconds = Number(words[3]);
                    Input.TouchDown(new Vector2(Number(words[1]), Number(words[2])));
                    FrameLoop.Run(seconds);
                    Input.TouchUp();
                    FrameLoop.Step();
                    break;
                case "escape":
                    Input.PressKey(KeyCode.Escape);
                    FrameLoop.Step();
                    break;
                case "drag":
                    Input.MoveMouse(Number(words[1]), Number(words[2]));
                    FrameLoop.Step();
                    break;
                case "aim":
                    Aim(string.Join(" ", words, 1, words.Length - 1));
                    break;
                case "wait":
                    FrameLoop.Run(Number(words[1]));
                    break;
                case "screen":
                    foreach (var drawn in GUI.drawn)
                        Console.WriteLine(drawn);
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine(Usage);
        }
    }

    /// <summary>Turns the main camera to face the named object, at its collider if it has one.</summary>
    static void Aim(string name)
    {
        var target = GameObject.Find(name);
        if (!target)
        {
            Console.WriteLine("nothing named " + name);
            return;
        }
        var collider = target.GetComponent<SphereCollider>();
        Camera.main.transform.LookAt(collider ? collider.worldCenter : target.transform.position);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
