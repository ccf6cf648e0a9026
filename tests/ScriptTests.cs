/*
 * Each test here builds fresh objects for one script, sets that script's fields, steps the engine
 * a frame or two with Engine.Frame, and then asserts what the script changed. The constructor
 * clears the engine before every test. Together with the disabled parallelization, this stops
 * objects and input from one test reaching the next.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scripts that need no player, each on objects made with the stand-in and run frame by frame.
/// </summary>
public class ScriptTests
{
    public ScriptTests()
    {
        // xUnit makes a new instance for each test, so clearing here gives every test an empty
        // engine.
        Engine.Clear();
    }

    [Fact]
    public void EscapeQuits()
    {
        new GameObject("Player").AddComponent<Quit>();
        int quits = 0;
        Action count = () => quits++;
        Application.quitting += count;
        // A frame with no key down must not quit, which ties the quit to Escape alone.
        Engine.Frame();
        Assert.Equal(0, quits);
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
        // The handler is removed before the assert, so a failing assert cannot leave it attached
        // to the static event.
        Application.quitting -= count;
        Assert.Equal(1, quits);
    }

    [Fact]
    public void XLoadsSampleSceneAtTheEndOfTheFrame()
    {
        GameObject menu = new GameObject("SaveGameMenu");
        menu.AddComponent<CancelMenu>();
        Input.keysDown.Add(KeyCode.X);
        Engine.Frame();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        // UnityEngine.Object converts to false once destroyed, so this checks the menu went with
        // the scene load.
        Assert.False(menu);
    }

    [Fact]
    public void LarryTurnsBySpeedAboutItsForwardAxis()
    {
        NexusCircleTurn1 turn = new GameObject("NexusCircle").AddComponent<NexusCircleTurn1>();
        turn.Larry = new GameObject("Larry");
        turn.Larry.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        turn.speed = 30f;
        Engine.Frame();
        Engine.Frame();
        // The two frames at speed 30 roll the object 60 degrees about its forward axis. Forward
        // stays (1,0,0), and up turns from (0,1,0) to (0, cos 60, sin 60).
        Near(new Vector3(1f, 0f, 0f), turn.Larry.transform.forward);
        Near(new Vector3(0f, 0.5f, MathF.Sqrt(3f) / 2f), turn.Larry.transform.TransformDirection(Vector3.up));
    }

    [Fact]
    public void RandomMusicPlaysThePickedTrackWithItsSettings()
    {
        RandomMusic music = new GameObject("Music").AddComponent<RandomMusic>();
        music.music1 = music.gameObject.AddComponent<AudioSource>();
        music.music2 = music.gameObject.AddComponent<AudioSource>();
        music.music3 = music.gameObject.AddComponent<AudioSource>();
        // Fixing both random values before the first frame makes the pick repeatable, and these
        // values are expected to select music2.
        music.randomvar1 = 0f;
        music.randomvar2 = music.randomTops + 1f;
        Engine.Frame();
        Assert.False(music.music1.isPlaying || music.music3.isPlaying);
        Assert.True(music.music2.isPlaying && music.music2.loop);
        Assert.Equal(0.4f, music.music2.pitch);
        Assert.Equal(0.8f, music.music2.volume);
    }

    [Fact]
    public void PaintingTakesThePickedMaterial()
    {
        // A randomvar1 of 10 expects RandBuffy1 and a value of 0 expects RandBuffy2, so both
        // branches of the pick run in one test.
        foreach ((float randomvar1, bool first) in new[] { (10f, true), (0f, false) })
        {
            PaintingChange painting = new GameObject("Painting").AddComponent<PaintingChange>();
            painting.Buffy = new GameObject("Buffy");
            painting.Buffy.AddComponent<MeshRenderer>();
            painting.RandBuffy1 = new Material();
            painting.RandBuffy2 = new Material();
            painting.randomvar1 = randomvar1;
            Engine.Frame();
            Assert.Same(first ? painting.RandBuffy1 : painting.RandBuffy2, painting.Buffy.GetComponent<Renderer>().material);
        }
    }

    /// <summary>
    /// This compares each component to three decimal places, which absorbs float error from the
    /// rotations.
    /// </summary>
    internal static void Near(Vector3 expected, Vector3 actual)
    {
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(expected[i], actual[i], 3);
        }
    }
}
