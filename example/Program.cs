// Plays the part of Unity's car selection scene and engine, which are not here: builds the scene's objects as the
// editor would hold them, runs frames, and presses the buttons named on the command line as the UI's OnClick does.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class Scene
{
    public carselectionbuttons screen;
    public newpos rig;
    public GameObject player;
    public SmoothFollow follow;

    public static Scene Build()
    {
        // Clears the static object list so a second Build, as each test makes, leaves no earlier
        // objects for Frame to run or for a tag lookup to find.
        Engine.NewScene();
        var scene = new Scene();
        var screen = scene.screen = new GameObject("carselection").AddComponent<carselectionbuttons>();
        screen.cars = Enumerable.Range(0, 5).Select(i => new GameObject("car" + i)).ToArray();
        // Four lock texts for cars 1 to 4; the tests expect lockstexts[1] to show while car 2 is
        // shown.
        screen.lockstexts = Enumerable.Range(1, 4).Select(i => new GameObject("lock" + i)).ToArray();
        var stats = new[] { "speed", "handling", "braking" };
        // Sliders and texts share one index per stat: 0 speed, 1 handling, 2 braking.
        screen.sliders = stats.Select(n => new GameObject(n).AddComponent<Slider>()).ToArray();
        screen.mytexts = stats.Select(n => new GameObject(n).AddComponent<Text>()).ToArray();
        screen.soundplay = new GameObject("soundplay");
        screen.soundplay.AddComponent<AudioSource>();
        screen.UNLOCKBUTTON = new GameObject("UNLOCK");
        screen.selectBtn = new GameObject("SELECT");

        scene.rig = new GameObject("showroom rig").AddComponent<newpos>();
        scene.rig.smooth = 5;
        scene.rig.transform.position = new Vector3(-1339.8f, 75.66f, -124.0f);

        // FindGameObjectWithTag("Player") finds this object, and only while it is active.
        scene.player = new GameObject("player car") { tag = "Player" };
        var camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 5, -10);
        scene.follow = camera.AddComponent<SmoothFollow>();
        // The inspector's values, set as Unity's serializer does.
        foreach (var (field, value) in new[] { ("rotationDamping", 3f), ("heightDamping", 2f) })
            typeof(SmoothFollow).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scene.follow, value);
        return scene;
    }

    // Presses a button, drives the Player car 3 metres forward, and runs 50 frames of 0.02 s.
    public void Press(string button)
    {
        screen.button(button);
        var p = player.transform.position;
        // The car moves, so each press gives the follow camera a new place to reach.
        player.transform.position = new Vector3(p.x, p.y, p.z + 3);
        // 50 frames of 0.02 s make one second of game time per press.
        for (int i = 0; i < 50; i++) Engine.Frame(0.02f);
    }

    /// <summary>
    /// -1 when no car is active.
    /// </summary>
    public int ShownCar() => Array.FindIndex(screen.cars, c => c.activeSelf);

    public string Describe()
    {
        var camera = follow.transform;
        // Runs of spaces in the texts are squeezed to one so that each line reads plainly.
        return $"counter {carselectionbuttons.counter}, car{ShownCar()} shown | "
            + string.Join(" | ", screen.mytexts.Select(t => Regex.Replace(t.text, " +", " "))) + " | sliders "
            + string.Join(" ", screen.sliders.Select(s => s.value)) + " | lock texts on: ["
            + string.Join(",", screen.lockstexts.Where(l => l.activeSelf).Select(l => l.name)) + "] | "
            + (screen.UNLOCKBUTTON.activeSelf ? "UNLOCK" : "") + (screen.selectBtn.activeSelf ? "SELECT" : "")
            + $" | coins {PlayerPrefs.GetInt("coins")} | rig {rig.transform.position} | camera {camera.position} angles {camera.eulerAngles}";
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var scene = Scene.Build();
        // One frame first, so every behaviour's Start has run before the start state is printed.
        Engine.Frame(0.02f);
        Console.WriteLine("start: " + scene.Describe());
        foreach (var arg in args)
        {
            // Buttons are pressed in argument order; with no arguments only the start state is
            // printed.
            scene.Press(arg);
            Console.WriteLine(arg + ": " + scene.Describe());
        }
    }
}
