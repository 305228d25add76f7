// The host's part: the engine's player, which keeps PlayerPrefs in example/, loads the main menu and plays typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        // Registered first so the scene name loaded below exists.
        Scenes.Register();
        PlayerPrefs.UseFile(Path.Combine(AppContext.BaseDirectory, "../../../PlayerPrefs.txt"));
        Application.LoadLevel("MainMenu");
        // Engine.Frame builds a pending scene only at a frame's end, so a second frame is needed
        // for the new scene's Start and Update.
        Wait(2 * Engine.frameTime);
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Looks at all objects, inactive ones too, unlike GameObject.Find.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.all.FirstOrDefault(g => g.name == name);
    }

    /// <summary>
    /// Frame count is seconds / frameTime rounded: 0.5 at 1/30 gives 15 frames.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Engine.frameTime); frame++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The fixed verbs are tested first, so an object named show cannot be addressed.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "show")
        {
            Console.WriteLine("scene " + Application.loadedLevelName);
            foreach (GameObject root in Engine.all.Where(g => g.transform.parent == null))
            {
                Show(root, 1);
            }
            GUI.drawn.Where(text => text != "").ToList().ForEach(text => Console.WriteLine("GUI " + text));
        }
        else if (words[0] == "wait" && words.Length == 2)
        {
            Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "key" && words.Length == 2)
        {
            // Engine.Frame clears keysDown at its end, so the press lasts one frame.
            Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
            Step();
        }
        else if (Find(words[0]) is GameObject target && words.Length >= 2)
        {
            object arg = null;
            // A number parses as a float; otherwise the word names an object whose Collider is
            // sent, and an unknown name gives null, which Send treats as no argument.
            if (words.Length > 2)
            {
                arg = float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float number)
                    ? number : (object)Find(words[2])?.GetComponent<Collider>();
            }
            Engine.Send(target, words[1], arg);
            Step();
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// A scene load clears and rebuilds Engine.all, changing its first object; one more frame then
    /// gives the new scene its Start and Update.
    /// </summary>
    static void Step()
    {
        GameObject first = Engine.all.FirstOrDefault();
        Engine.Frame();
        if (Engine.all.FirstOrDefault() != first)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Indents two spaces per depth; an inactive object hides its whole subtree.
    /// </summary>
    static void Show(GameObject go, int depth)
    {
        if (!go.activeSelf)
        {
            return;
        }
        string text = go.GetComponent<Text>()?.text;
        Image image = go.GetComponent<Image>();
        Console.WriteLine(new string(' ', depth * 2) + go.name
            + (text != null ? " \"" + text + "\"" : "")
            + (image != null && image.enabled ? " [" + (image.sprite?.name ?? "image") + "]" : ""));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, depth + 1);
        }
    }
}
