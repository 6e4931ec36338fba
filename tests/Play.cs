using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's commands, with its own data folder and a fixed seed.
public abstract class Play : IDisposable
{
    protected readonly string Data;
    readonly StringWriter output = new StringWriter();
    readonly Player player;

    protected Play()
    {
        Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Data);
        Engine.Reset();
        UnityEngine.Random.seed = 7;
        player = new Player(output);
        Scenes.Register();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }

    // Runs the commands; false once the game has ended.
    protected bool Do(params string[] commands)
    {
        foreach (string c in commands) if (!player.Run(c)) return false;
        return true;
    }

    protected string Screen()
    {
        output.GetStringBuilder().Clear();
        player.Run("screen");
        return output.ToString();
    }

    protected string Objects(string tag)
    {
        output.GetStringBuilder().Clear();
        player.Run("objects " + tag);
        return output.ToString();
    }

    protected void MainMenu()
    {
        Engine.Load("mainmenu");
        Do("frames 1");
    }

    // Main menu -> Start -> (no tutorial) -> Start: a new system with the default choices.
    protected void NewSystem()
    {
        MainMenu();
        Do("tap 400 270", "tap 300 270", "tap 400 440", "frames 1");
        Assert.Equal("System", Engine.SceneName);
    }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    protected static planetbehave[] Bodies(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Select(g => g.GetComponent<planetbehave>()).ToArray();
    }

    // Stops the spawners so that only the bodies a test places take part.
    protected void Quiet()
    {
        for (int i = 1; i <= 4; i++) Find<spawnscript>("spawn" + i).spawning = 0;
        foreach (planetbehave p in Bodies("planet")) UnityEngine.Object.Destroy(p.gameObject);
        Do("frames 1");
    }

    // A copy of the asteroid template, as the spawners make one, after its first frames.
    protected planetbehave Body(float x, float z, int sizes)
    {
        var rock = Find<spawnscript>("spawn1").rock;
        var t = (Transform)UnityEngine.Object.Instantiate(rock, new Vector3(x, Scenes.Plane, z), Quaternion.identity);
        Do("frames 1");
        var p = t.GetComponent<planetbehave>();
        p.sizes = sizes;
        Do("frames 1");
        return p;
    }

    // A body made a planet by enough collisions, with life and intelligence.
    protected planetbehave Planet(float x, float z, int intel)
    {
        planetbehave p = Body(x, z, 10);
        p.collisions = p.ctp;
        p.life = 5000000;
        p.intel = intel;
        Do("frames 1");
        return p;
    }

    // Bodies not under the well do not move: keeps a test's bodies where it put them.
    protected static void Pin(planetbehave p) { p.distort = null; }

    // In selector mode: a finger held on the body picks it; the pause keeps the next tap from counting
    // as a double tap.
    protected void Select(planetbehave p)
    {
        Do("hold " + At(p.transform.position), "frames 2", "lift", "frames 10");
    }

    // Screen pixels (top-left origin) of a world point, as the camera sees it.
    protected static string At(Vector3 world)
    {
        Vector3 s = Find<Camera>("Main Camera").WorldToScreenPoint(world);
        return Math.Round(s.x) + " " + Math.Round(UnityEngine.Screen.height - s.y);
    }
}
