/*
 * Base for the game tests: the constructor resets prefs, time scale, input and static game state
 * before every test, and the helpers load scenes, send host commands, capture log output and read
 * objects by name. Parallel runs are off because all this state is static.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.acceleration = default;
        CurrentBusScript.currentVehicle = 1;
        Advertisement.isInitialized = false;
        Advertisement.result = ShowResult.Finished;
        InAppStore.paidItem = null;
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        // The stub's LoadScene only records a pending index, so waiting two frame times lets the
        // host carry out the switch before the test looks.
        Host.Wait(2 * Engine.frameTime);
    }

    protected static void Load(Action build)
    {
        SceneManager.AddScene("Test", build);
        Load("Test");
    }

    protected static void StartLevel()
    {
        PlayerPrefs.SetInt("SelectedBus", 1);
        Load("Level1");
        Do("ObjectiveDialog OkButtonClicked");
    }

    protected static void Do(params string[] commands)
    {
        Array.ForEach(commands, Host.Command);
    }

    protected static string Logged(Action action)
    {
        TextWriter standardError = Console.Error;
        StringWriter log = new StringWriter();
        // Debug.Log and LogError write to Console.Error, so swapping it captures them.
        Console.SetError(log);
        action();
        Console.SetError(standardError);
        return log.ToString();
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Find(name).activeSelf;
    protected static string Text(string name) => Get<Text>(name).text;
    protected static string Sprite(string name) => Get<Image>(name).sprite.name;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
