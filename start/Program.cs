// The start: it does the host's part for the scripts in src/. It builds in code what the scene holds
// (no Unity scene file is written), registers that as the loader for Application.LoadLevel, then plays
// typed lines from standard input until it ends:
//   tap X Y   runs one frame with a tap at screen pixel (X, Y), origin top left;
//   wait S    runs S seconds of game time in frames of FrameTime seconds.
// After each line it prints the screen.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Begin();
        Console.Write(Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.Write(Show());
        }
    }

    /// <summary>Registers the scene as the loader for Application.LoadLevel, loads it and runs its first frame.</summary>
    public static void Begin()
    {
        Application.levelLoader = Load;
        Application.LoadLevel(0);
        Engine.Frame(FrameTime, null);
    }

    /// <summary>
    /// Creates what the scene holds: the main camera with Menu, Generator and test_1 (the last two
    /// disabled), two more cameras (the third is the start screen's), the text objects, and the textures
    /// as blank placeholders named after their roles.
    /// </summary>
    public static void Load(int level)
    {
        GameObject main = new GameObject("Main Camera");
        main.AddComponent<Camera>();
        Menu menu = main.AddComponent<Menu>();
        Generator generator = main.AddComponent<Generator>();
        test_1 recall = main.AddComponent<test_1>();
        generator.enabled = false;
        recall.enabled = false;
        new GameObject("Camera").AddComponent<Camera>();
        new GameObject("Start Camera").AddComponent<Camera>();
        new GameObject("txtHS").AddComponent<TextMesh>();
        new GameObject("txtLvl").AddComponent<TextMesh>();
        menu.txt = new GameObject("txtTime");
        menu.txt.AddComponent<TextMesh>();
        menu.txt.AddComponent<Renderer>();
        menu.start = Blank("start");
        menu.game_over = Blank("game_over");
        menu.level = Blank("level");
        generator.white = recall.white = Blank("white");
        generator.red = recall.red = Blank("red");
        generator.green = recall.green = Blank("green");
        generator.blue = recall.blue = Blank("blue");
        generator.ready = Blank("ready");
        recall.check = Blank("check");
    }

    static Texture Blank(string role)
    {
        return new Texture { name = role };
    }

    /// <summary>Plays one typed line; tells on standard error when it is neither a tap nor a wait.</summary>
    public static void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x, y, seconds;
        if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
            Engine.Frame(FrameTime, new Vector3(x, y, 0f));
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out seconds))
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                Engine.Frame(FrameTime, null);
        else
            Console.Error.WriteLine("type 'tap X Y' or 'wait S'");
    }

    /// <summary>
    /// The screen: each text object's text (the timer's with its colour and scale), the main camera's
    /// background colour, and the buttons drawn in the last frame by texture name, four to a line.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject gameObject in Engine.objects.Where(o => o.GetComponent<TextMesh>() != null))
        {
            screen.Append(gameObject.name + ": " + gameObject.GetComponent<TextMesh>().text);
            if (gameObject.renderer != null)
                screen.Append("  " + gameObject.renderer.material.color + " x" + gameObject.transform.localScale.x);
            screen.AppendLine();
        }
        screen.AppendLine("background: " + Camera.mainCamera.backgroundColor);
        for (int i = 0; i < GUI.buttons.Count; i++)
            screen.Append(GUI.buttons[i].image.name + (i % 4 == 3 || i == GUI.buttons.Count - 1 ? "\n" : " "));
        return screen.AppendLine("--").ToString();
    }
}
