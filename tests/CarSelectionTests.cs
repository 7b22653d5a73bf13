/*
 * Checks the car selection screen through Scene. xUnit creates a new instance of the class for
 * each test, so each test gets a fresh Build and one frame in which every behaviour's Start runs.
 * Each test then presses buttons and reads the shown car, texts, sliders, PlayerPrefs and
 * transforms. PlayerPrefs is static and outlives the scene, so Dispose zeroes the keys the tests
 * write.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// carselectionbuttons.counter, PlayerPrefs and the stand-in's scene are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs one test at a time, because of the assembly attribute above.
/// </summary>
public class CarSelectionTests : IDisposable
{
    readonly Scene scene = Scene.Build();

    /// <summary>
    /// Without this frame, Start would not have run before the first Press.
    /// </summary>
    public CarSelectionTests() => Engine.Frame(0.02f);

    public void Dispose()
    {
        // Writes 0 rather than removing the keys; GetInt returns 0 for a missing key as well, so
        // the next test sees the same value either way.
        foreach (var key in new[] { "coins", "vehicle1", "vehicle2" }) PlayerPrefs.SetInt(key, 0);
    }

    [Fact]
    public void NextAndBackBrowseTheFiveCarsAndWrapRound()
    {
        // Two presses from car0 should show car2.
        scene.Press("next");
        scene.Press("next");
        Assert.Equal(2, scene.ShownCar());
        Assert.EndsWith(" 50", scene.screen.mytexts[0].text);
        Assert.Equal(0.9f, scene.screen.sliders[1].value);
        // An unknown name must leave the counter where it was.
        scene.Press("not a button");
        Assert.Equal(2, carselectionbuttons.counter);
        // Three more presses: 2 + 3 = 5, which should wrap to car0.
        for (int i = 0; i < 3; i++) scene.Press("next");
        Assert.Equal(0, carselectionbuttons.counter);
        Assert.Equal(0, scene.ShownCar());
        // Going back from car0 should wrap to car4.
        scene.Press("back");
        Assert.Equal(4, carselectionbuttons.counter);
        Assert.Equal(4, scene.ShownCar());
        Assert.EndsWith(" 100", scene.screen.mytexts[2].text);
    }

    [Fact]
    public void AnUnlockedCarShowsSelectAndALockedOneItsLockText()
    {
        // Set before the press, so the screen reads car1 as unlocked when it arrives there. Car2
        // has no key and should show lock2, at index 1.
        PlayerPrefs.SetInt("vehicle1", 1);
        scene.Press("next");
        Assert.True(scene.screen.selectBtn.activeSelf);
        Assert.False(scene.screen.UNLOCKBUTTON.activeSelf);
        Assert.All(scene.screen.lockstexts, l => Assert.False(l.activeSelf));
        scene.Press("next");
        Assert.True(scene.screen.UNLOCKBUTTON.activeSelf);
        Assert.False(scene.screen.selectBtn.activeSelf);
        Assert.True(scene.screen.lockstexts[1].activeSelf);
    }

    [Fact]
    public void UnlockTakesThePriceOnlyWhenTheCoinsAreEnough()
    {
        // 600 coins, and 100 are left after the unlock, so the price taken is 500. With only 100
        // left, car2 must stay locked and the coins unchanged.
        PlayerPrefs.SetInt("coins", 600);
        scene.Press("next");
        scene.Press("unlock");
        Assert.Equal(1, PlayerPrefs.GetInt("vehicle1"));
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.True(scene.screen.selectBtn.activeSelf);
        scene.Press("next");
        scene.Press("unlock");
        Assert.Equal(0, PlayerPrefs.GetInt("vehicle2"));
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void SelectAndBackedLoadTheirScenes()
    {
        // Captures the console, because LoadLevel only prints. The finally block restores it even
        // if a press throws.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            scene.Press("select");
            scene.Press("backed");
        }
        finally
        {
            Console.SetOut(console);
        }
        // RemoveEmptyEntries drops the trailing newline. The test also fails if either press plays
        // a sound or logs, since those lines go to the console too.
        Assert.Equal(new[] { "LoadLevel ModSelection", "LoadLevel mainmeu" }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void TheShowroomRigSlidesToTheChosenCar()
    {
        // Reads the rig after one press and its 50 frames. Only x is expected to move; y keeps its
        // starting height.
        scene.Press("next");
        var rig = scene.rig.transform.position;
        Assert.InRange(rig.x, -516f, -511f);
        Assert.Equal(75.66f, rig.y, 0.01f);
    }

    [Fact]
    public void TheChaseCameraStaysBehindAndAboveThePlayerCarFacingIt()
    {
        scene.Press("next");
        var car = scene.player.transform.position;
        var camera = scene.follow.transform;
        Assert.Equal(car.z - 10, camera.position.z, 0.01f);
        Assert.Equal(car.y + 5, camera.position.y, 0.01f);
        Assert.Equal(car.x, camera.position.x, 0.01f);
        // The camera sits 5 up and 10 behind, so it pitches down by atan2(5, 10), about 26.57
        // degrees. It has no yaw.
        Assert.Equal(MathF.Atan2(5, 10) * 180 / MathF.PI, camera.eulerAngles.x, 0.01f);
        Assert.Equal(0f, camera.eulerAngles.y, 0.01f);

        // FindGameObjectWithTag skips inactive objects. Press still moves the car another 3 m, but
        // the camera should not follow it.
        scene.player.SetActive(false);
        scene.Press("next");
        Assert.Equal(car.z - 10, camera.position.z, 0.01f);
    }
}
