// The host's run: builds the scenes, loads the menu and plays the commands read from standard
// input, one a line, as a player's touches, keys and button presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static Vector2 finger;
    static bool down;

    // Argument: an optional PlayerPrefs file, read at start and written on every change.
    public static void Main(string[] args)
    {
        Launch(args.Length > 0 ? args[0] : null);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length > 0)
            {
                Console.WriteLine("> " + line);
                Run(line);
            }
        }
    }

    // Builds the scenes and prefabs, loads the menu (prefs from the file if one is named) and runs
    // its first frame, as the player shows it.
    public static void Launch(string prefsFile = null)
    {
        Scenes.Setup();
        down = false;
        if (prefsFile != null)
        {
            PlayerPrefs.UseFile(prefsFile);
        }
        Engine.Start("InitialScene");
        Frames(1);
    }

    // One command. Touches, drags, releases and keys run one frame so the scripts see them.
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = w.Length > 0 ? w[0] : "";
        if (command == "wait" && w.Length == 2 && Number(w[1], out float seconds) && seconds >= 0)
        {
            Frames((int)Math.Round(seconds * 60));
        }
        else if (command == "click" && (w.Length == 2 || (w.Length == 3 && int.TryParse(w[2], out _))))
        {
            Click(w[1], w.Length == 3 ? int.Parse(w[2]) : (int?)null);
        }
        else if ((command == "touch" || command == "drag") && w.Length == 3
            && Number(w[1], out float x) && Number(w[2], out float y))
        {
            finger = new Vector2(x, y);
            down = true;
            Engine.SetTouch(finger, command == "touch" ? TouchPhase.Began : TouchPhase.Moved);
            Frames(1);
        }
        else if (command == "release" && w.Length == 1)
        {
            if (!down)
            {
                Console.WriteLine("no finger is down");
                return;
            }
            down = false;
            Engine.SetTouch(finger, TouchPhase.Ended);
            Frames(1);
        }
        else if (command == "key" && w.Length == 2 && w[1] == "escape")
        {
            Engine.PressKey(KeyCode.Escape);
            Frames(1);
        }
        else if ((command == "offline" || command == "online") && w.Length == 1)
        {
            Application.internetReachability = command == "offline"
                ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        else if (command == "type" && w.Length == 3 && (w[1] == "digit" || w[1] == "phone"))
        {
            Type(w[1], w[2]);
        }
        else if (command == "show" && w.Length == 1)
        {
            Show();
        }
        else if (command == "prefs" && w.Length == 1)
        {
            foreach ((string key, string value) in PlayerPrefs.Keys())
            {
                Console.WriteLine(key + "=" + value);
            }
        }
        else
        {
            Console.WriteLine("unknown command: " + line + " (try wait S, click METHOD [N], touch X Y, drag X Y, "
                + "release, key escape, offline, online, type digit|phone TEXT, show, prefs)");
        }
    }

    static bool Number(string text, out float value) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    // Runs frames; a scene loaded at the end of the last one also gets its first frame.
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
        {
            GameObject first = Engine.SceneObjects().FirstOrDefault();
            Engine.Frame();
            if (i == count - 1 && !ReferenceEquals(Engine.SceneObjects().FirstOrDefault(), first))
            {
                count++;
            }
        }
    }

    // Presses a button whose onClick calls that method (with N, one that passes N), as a finger
    // would: an inactive or disabled button does nothing.
    static void Click(string method, int? n)
    {
        List<Scenes.Wire> wires = Scenes.Wires.Where(x => x.method == method && (n == null || x.arg == n)).ToList();
        if (wires.Count == 0)
        {
            Console.WriteLine("no button in this scene calls " + method + (n == null ? "" : " " + n));
            return;
        }
        Scenes.Wire wire = wires.FirstOrDefault(x => x.button != null && x.button.gameObject.activeInHierarchy
            && x.button.interactable && x.button.enabled);
        if (wire == null)
        {
            Console.WriteLine("the " + wires[0].button.name + " button can't be pressed now");
            return;
        }
        MethodInfo handler = wire.target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
        object[] args = handler.GetParameters().Length == 1 ? new object[] { n ?? wire.arg ?? 0 } : new object[0];
        try
        {
            handler.Invoke(wire.target, args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message
                + " (" + wire.target.GetType().Name + "." + method + ")");
        }
        Frames(1);
    }

    // Types the text into a fresh TMP input field with that validator and prints what it holds.
    static void Type(string kind, string text)
    {
        GameObject go = new GameObject(kind + "Field");
        TMP_InputField field = go.AddComponent<TMP_InputField>();
        field.inputValidator = kind == "digit" ? new TMP_DigitValidator() : new TMP_PhoneNumberValidator();
        foreach (char ch in text)
        {
            field.Append(ch);
        }
        Console.WriteLine("field: \"" + field.text + "\"");
        UnityEngine.Object.Destroy(go);
    }

    // One line per active object, indented under its parent.
    static void Show()
    {
        foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
        {
            string line = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                line = "  " + line;
            }
            Text text = go.GetComponent<Text>();
            TextMeshPro mesh = go.GetComponent<TextMeshPro>();
            if (text != null || mesh != null)
            {
                line += " text \"" + (text != null ? text.text : mesh.text).Replace("\n", "\\n") + "\"";
            }
            Image image = go.GetComponent<Image>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Sprite art = image != null ? (image.overrideSprite != null ? image.overrideSprite : image.sprite)
                : sprite != null ? sprite.sprite : null;
            if (art != null)
            {
                line += " sprite " + art.name;
            }
            if (sprite != null)
            {
                line += " at " + ((Vector2)go.transform.position);
            }
            MeshRenderer quad = go.GetComponent<MeshRenderer>();
            if (quad != null && quad.sharedMaterial != null)
            {
                line += " material " + quad.sharedMaterial.name;
            }
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                line += button.interactable ? " interactable" : " not interactable";
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null)
            {
                line += audio.isPlaying ? " playing" : " silent";
            }
            Console.WriteLine(line);
        }
    }
}
