/*
 * Drives whole scenes through Host, which starts a scene by number and then replays text commands
 * (pref, click, wait, move, key). Each test then reads back visibility, TextMesh text, transforms
 * and the loaded level. Host, Time.timeScale, PlayerPrefs and excavatorselectionscript.bus are
 * static and shared, so the constructor resets them and the assembly attribute stops tests from
 * running at once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job is played as a player does, through the example's scenes and the stand-in's frames.
public class SceneTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so this runs before every test. Several tests end with
    /// Time.timeScale at 0, and leftover cash or bus values would change what the selection scene
    /// unlocks.
    /// </summary>
    public SceneTests()
    {
        Console.SetError(TextWriter.Null);
        Host.Out = TextWriter.Null;
        Time.timeScale = 1;
        PlayerPrefs.SetInt("myCash", 0);
        excavatorselectionscript.bus = 1;
    }

    /// <summary>
    /// Host.Start must come first so the commands act on the freshly started scene; calling Play
    /// again mid-test restarts from scratch.
    /// </summary>
    static void Play(int scene, params string[] commands)
    {
        Host.Start(scene);
        Run(commands);
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    /// <summary>
    /// activeInHierarchy is false whenever any parent is inactive, so this checks real visibility
    /// rather than the object's own flag.
    /// </summary>
    static bool Shown(string name) { return Host.Find(name).activeInHierarchy; }
    static string Text(string name) { return Host.Find(name).GetComponent<TextMesh>().text; }

    [Fact]
    public void SelectionUnlocksMachineTwoAtTwoHundredCoins()
    {
        // With 199 coins machine two stays locked at a price of 200, and select leaves scene 2
        // loaded; 200 coins lets select load scene 3.
        Play(2, "pref myCash 199", "click left");
        Assert.True(Shown("red"));
        Assert.False(Shown("yellow"));
        Assert.True(Shown("textLocked"));
        Assert.Equal("200", Text("prices"));
        Run("click select");
        Assert.Equal(2, Application.loadedLevel);
        Run("click right");
        Assert.True(Shown("yellow"));
        Assert.False(Shown("textLocked"));

        Play(2, "pref myCash 200", "click left", "click select");
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Shown("robo2"));
        Assert.False(Shown("robo1"));
    }

    [Fact]
    public void TheLevelTimerCountsDownAndFailsTheLevelWhenItRunsOut()
    {
        // After 0.1 seconds of the 150 the display already reads 149. The failed dialog appears
        // between 149.6 and 150.1 seconds.
        Play(3, "wait 0.1");
        Assert.Equal("149/150", Text("timeTM"));
        Run("wait 149.5");
        Assert.False(Shown("failedDialog"));
        Run("wait 0.5");
        Assert.True(Shown("failedDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeRunsItAgain()
    {
        Play(3, "click buttonPaused", "wait 2");
        Assert.True(Shown("pausedDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("150/150", Text("timeTM"));
        Run("click btnResume", "wait 2");
        Assert.False(Shown("pausedDialog"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("147/150", Text("timeTM"));
    }

    [Theory]
    [InlineData("0 50 27.5", "(0.0, 50.0, 27.5)")] // the obstacle ahead: frontRaycast
    [InlineData("0 52.5 30", "(0.0, 52.5, 30.0)")] // the obstacle below: bottomRaycast
    public void FlyingIntoTheCrashObstacleDestroysTheFighterAndFailsTheLevel(string place, string explosionAt)
    {
        Play(3, "wait 0.1");
        // The radar is fetched first because Host.Find returns null for Fighter once the crash
        // destroys it.
        RadarSystem radar = Host.Find("Fighter").GetComponent<RadarSystem>();
        Run("move Jet " + place, "wait 0.1");
        Assert.Null(Host.Find("Fighter"));
        Assert.False(radar.enabled);
        Assert.Equal(explosionAt, Host.Find("Explosion(Clone)").transform.position.ToString());
        // The failed dialog is still hidden 0.6 seconds after the move and shown by 1.3.
        Run("wait 0.5");
        Assert.False(Shown("failedDialog"));
        Run("wait 0.7");
        Assert.True(Shown("failedDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RescuingTheManFromTheFireWinsTheLevel()
    {
        // The jet is moved to x 10, 20 and 30 at height 50, with each step checked before the
        // next. Success shows up between 0.5 and 1.2 seconds after the last move.
        Play(3, "move Jet 10 50 0", "wait 0.2");
        Assert.True(Shown("robo1"));
        Assert.True(Shown("btn_rebootfly"));
        Assert.False(Shown("btn_rebootground"));
        Run("move Jet 20 50 0", "wait 0.1");
        Assert.False(Shown("character1"));
        Assert.True(Shown("character2"));
        Assert.True(Shown("finalCube"));
        Assert.True(Shown("destination"));
        Assert.True(Host.Find("character3").GetComponent<Animation>().IsPlaying("dance"));
        Run("move Jet 30 50 0", "wait 0.5");
        Assert.False(Shown("successDialog"));
        Run("wait 0.7");
        Assert.True(Shown("successDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AFighterBelowHeight42InSceneThreeIsForcedToTheGround()
    {
        Play(3, "wait 0.1");
        Assert.True(Shown("btn_rebootground"));
        // At height 41, just under 42, the fly button replaces the ground button.
        Run("move Fighter 0 41 0", "wait 0.1");
        Assert.False(Shown("btn_rebootground"));
        Assert.True(Shown("btn_rebootfly"));
        Assert.True(Shown("robo1"));
    }

    [Fact]
    public void TheEnemyClosesInAndAimsOnlyWithinSixtyUnits()
    {
        // Starting at z -2, the enemy reaches -1 after one second and stops at 0. At -61 it is
        // over 60 away, so AILook turns off.
        Play(3, "move Enemy 0 50 -2", "wait 1");
        Assert.Equal(-1f, Host.Find("Enemy").transform.position.z, 3);
        Assert.True(Host.Find("AILook").GetComponent<AILook>().enabled);
        Run("wait 2");
        Assert.Equal(0f, Host.Find("Enemy").transform.position.z);
        Run("move Enemy 0 50 -61", "wait 0.1");
        Assert.False(Host.Find("AILook").GetComponent<AILook>().enabled);
    }

    [Fact]
    public void TheCameraHandsControlOverAfterThreeSeconds()
    {
        Play(3, "wait 2.8");
        Assert.True(Host.Find("Fighter").GetComponent<CharterScript>().enabled);
        Run("wait 0.5");
        Assert.False(Host.Find("Fighter").GetComponent<CharterScript>().enabled);
    }

    [Fact]
    public void ClickingTheWaterShowsTheWaterfall()
    {
        Play(3, "click water");
        Assert.True(Shown("waterfall"));
    }

    [Fact]
    public void TheBackKeyLeavesALevelForSceneZeroAndTheSelectionForTheSceneBefore()
    {
        // Escape from a paused level still loads scene 0 and puts timeScale back to 1.
        Play(3, "click buttonPaused", "key Escape");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Play(2, "key Escape");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void TheHeroButtonsSwitchBetweenFlyingGroundAndCar()
    {
        Play(3, "click btn_rebootfly");
        // Flying puts the fighter at y 60 with the camera at y 61; grounding drops the camera to
        // 59.
        Assert.Equal(60f, Host.Find("Fighter").transform.position.y);
        Assert.True(Shown("robo1fly"));
        Assert.False(Shown("robo1"));
        Assert.True(Shown("btn_rebootground"));
        Assert.Equal("(0.0, 61.0, -50.0)", Host.Find("MainCamera").transform.position.ToString());
        Run("click btn_rebootground");
        Assert.True(Shown("robo1"));
        Assert.False(Shown("robo1fly"));
        Assert.Equal("(0.0, 59.0, -50.0)", Host.Find("MainCamera").transform.position.ToString());

        // After the police car moves to x 5, grounding puts the fighter at the car's x and 3 above
        // its y 48, which gives 51.
        Play(4, "click btnPoliceCar");
        Assert.Equal("(0.0, 48.0, 0.0)", Host.Find("policeCar").transform.position.ToString());
        Assert.True(Shown("policeCarCam"));
        Assert.False(Host.Find("MainCamera").GetComponent<Camera>().enabled);
        Run("move policeCar 5 48 0", "click btn_rebootground");
        Assert.Equal("(5.0, 51.0, 0.0)", Host.Find("Fighter").transform.position.ToString());
        Assert.True(Host.Find("MainCamera").GetComponent<Camera>().enabled);
        Assert.False(Shown("policeCar"));
    }

    [Fact]
    public void TheFireButtonFiresAgainOnlyAfterASecond()
    {
        // A second click at 0.5 seconds is ignored. By 0.9 seconds the fire button returns and can
        // fire again.
        Play(3, "click fire");
        Assert.True(Shown("firepause"));
        Assert.True(Shown("fireparticles"));
        Assert.False(Shown("fire"));
        Run("click fire", "wait 0.5");
        Assert.True(Shown("firepause"));
        Run("wait 0.4");
        Assert.True(Shown("fire"));
        Assert.False(Shown("fireparticles"));
        Run("click fire");
        Assert.True(Shown("fireparticles"));
    }
}
