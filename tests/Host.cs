using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh engine, fresh saved progress and fresh game state, and plays commands as a player types them.</summary>
public static class Host
{
    static readonly Commands commands = new Commands();
    public static StringWriter Output;

    public static void Fresh()
    {
        Engine.Reset();
        Console.SetOut(Output = new StringWriter());
        PlayerPrefs.path = Path.GetTempFileName();
        new GameManager();
        new GameSaveData();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AdNetworks.hasVideo = true;
        DontDestroy.enviornmentCreated = false;
        MobileButton.isReverse = false;
    }

    public static void Start()
    {
        Fresh();
        Scenes.Start();
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) commands.Run(line);
    }

    /// <summary>Loads a scene straight away, as the menus would, and runs its first frames.</summary>
    public static void Open(string scene)
    {
        Start();
        SceneManager.LoadScene(scene);
        Run("wait 0.1");
    }

    /// <summary>Starts a career level with the chosen vehicle; setup runs after the scene is built, before its Start.</summary>
    public static GameController Play(int level, int vehicle = 0, Action<GameController> setup = null)
    {
        Start();
        GameManager.Instance.gameMode = MODE.carrierMode;
        GameManager.Instance.sessionStatus = true;
        GameManager.Instance.currentLevel = level;
        GameManager.Instance.currentPlayer = vehicle;
        SceneManager.LoadScene("GamePlay");
        Engine.Step();
        GameController game = Get("GameController").GetComponent<GameController>();
        setup?.Invoke(game);
        Run("wait 3");
        return game;
    }

    public static GameObject Get(string name) => Commands.Find(name);
    public static bool Shown(string name) => Get(name) != null;
    public static string Text(string name) => Get(name).GetComponent<Text>().text;
    public static float Fill(string name) => Get(name).GetComponent<Image>().fillAmount;
    public static string Scene => SceneManager.GetActiveScene().name;
}
