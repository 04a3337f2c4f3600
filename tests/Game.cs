using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene that example/ builds and runs the input lines that the example reads.</summary>
static class Game
{
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Random.seed = 7;
        Host.Start(scene);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Command(line);
        }
    }

    public static string Scene
    {
        get { return Application.loadedLevelName; }
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static GameObject[] All(string name)
    {
        return GameObject.scene.Where(o => o.name == name).ToArray();
    }

    /// <summary>Keeps the player out of the run, so that the level and the music go on while a test moves the distance.</summary>
    public static Transform Bench()
    {
        GameObject player = GameObject.Find("Player");
        player.SetActive(false);
        player.transform.position = new Vector3(2.5f, 1.5f, -1000);
        return player.transform;
    }

    public static void Travel(float distance)
    {
        PlayerScript.distanceTravelled = distance;
        Application.Frame();
    }
}
