using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each test launches the game at scene 0 as a player does, for a new player, with what the game
/// prints caught in log; the engine stand-in is static, so the tests share one collection.
/// </summary>
[Xunit.Collection("engine")]
public abstract class Game
{
    protected readonly StringWriter log = new StringWriter();

    protected Game()
    {
        PlayerPrefs.DeleteAll();
        AddsCalling.watched = false;
        System.Console.SetOut(log);
        Program.Start();
    }

    protected static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Run("wait 0.02");
    }

    protected static void Level(int level)
    {
        PlayerPrefsManager.ActivityPref = level;
        Open("GamePlay");
    }

    protected static void Run(string command) => Program.Command(command);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected int Printed(string line) => log.ToString().Split('\n').Count(l => l.Trim() == line);
}
