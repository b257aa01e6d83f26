// Shared set-up for the tests: the example's own scenes, prefabs and commands, with what the game
// prints captured. The engine's state is global, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static StringWriter output;

    // Builds the program as the example does, with these saved prefs (int, float or string values)
    // before the first scene starts, a fixed random seed, and runs the menu's first frame.
    public static void Launch(params (string key, object value)[] prefs)
    {
        Scenes.Setup();
        foreach ((string key, object value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
        UnityEngine.Random.InitState(7);
        output = new StringWriter();
        Console.SetOut(output);
        Engine.Start("InitialScene");
        Engine.Frame();
    }

    // The gameplay scene, started from the menu's Play button.
    public static void Game(params (string key, object value)[] prefs)
    {
        Launch(prefs);
        Run("click PlayGameBtnClick");
    }

    // Runs the example's commands; returns what they printed.
    public static string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return output.ToString().Substring(from);
    }

    public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    public static bool Shown(string name) => Find(name) != null;

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static GameObject[] Balls() => GameObject.FindGameObjectsWithTag("Ball");
}
