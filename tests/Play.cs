using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game and the stand-in keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene with example/'s builders and steps frames with held input, as the start does.</summary>
static class Play
{
    public static EnergyContainer Energy => Scenes.Player.GetComponent<EnergyContainer>();
    public static PlayerShooting Shooting => Scenes.Player.GetComponent<PlayerShooting>();

    public static void Load(int scene)
    {
        Scenes.Register();
        EnemyManager.Round = 0;
        EnemyManager.AliveEnemies = 0;
        Engine.quit = false;
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        SceneManager.LoadScene(scene);
        Frames(1);
    }

    public static void Frames(int count, params (string name, float value)[] held)
    {
        Input.values.Clear();
        foreach (var (name, value) in held)
            Input.values[name] = value;
        for (int i = 0; i < count; i++)
            Engine.Step();
    }

    public static T[] All<T>() where T : Component => Object.FindObjectsOfType<T>();
}
