/*
 * Each test gets a fresh run from its constructor: a new temporary save folder, then Game.Start,
 * which leaves SampleScene built but no script started. Tests then drive whole frames through
 * Game.Frame with the same words a typed line would hold, and read the results back from the
 * objects, the active scene and the save file. Positions are compared with ScriptTests.Near rather
 * than exact equality.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's jobs as the example host joins them: SampleScene built, typed frames run.
/// </summary>
public partial class GameTests
{
    /// <summary>
    /// Not readonly, because a test that restarts the game looks the player up again.
    /// </summary>
    GameObject player;
    readonly MouseLook look;
    readonly EffectsHolder effects;

    public GameTests()
    {
        // A separate folder for each test, so save files written by one test are not seen by
        // another.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Game.Start();
        player = GameObject.Find("Player");
        look = player.GetComponentInChildren<MouseLook>();
        effects = player.GetComponent<EffectsHolder>();
    }

    string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    [Fact]
    public void MouseTurnsTheBodyAndPitchesTheCameraUpToNinetyDegrees()
    {
        // Right adds 45 to Mouse X, a quarter turn, so the body's forward goes from +z to +x.
        Game.Frame("Right");
        ScriptTests.Near(new Vector3(1f, 0f, 0f), player.transform.forward);
        // Two Ups pitch the camera 90 degrees, straight up; the four Downs then bring it from +90
        // to -90, straight down.
        Game.Frame("Up");
        Game.Frame("Up");
        ScriptTests.Near(Vector3.up, look.transform.forward);
        for (int i = 0; i < 4; i++)
        {
            Game.Frame("Down");
        }
        ScriptTests.Near(new Vector3(0f, -1f, 0f), look.transform.forward);
    }

    [Fact]
    public void PlayerWalksOnTheFloorAndJumpsOnlyFromTheGround()
    {
        playerMovementScript movement = player.GetComponent<playerMovementScript>();
        Game.Frame("W D");
        // One frame of W and D moves the player 0.24 on x and on z, which is 12 units a second at
        // the fixed 0.02 s step; y stays at 1 on the floor.
        ScriptTests.Near(new Vector3(0.24f, 1f, 0.24f), player.transform.position);
        Assert.True(movement.stepSound.isPlaying);
        // With no button held, the step loop is paused.
        Game.Frame("");
        Assert.False(movement.stepSound.isPlaying);
        Game.Frame("Space");
        // Jump speed sqrt(3 * -2 * -9.81) ≈ 7.672, less one frame of gravity (9.81 * 0.02 =
        // 0.196), gives ≈ 7.476; over 0.02 s that lifts the player ≈ 0.1495.
        float lift = (Mathf.Sqrt(3f * -2f * -9.81f) - 9.81f * 0.02f) * 0.02f;
        Assert.Equal(1f + lift, player.transform.position.y, 4);
        Assert.False(movement.jumpSound.isPlaying);
        Game.Frame("");
        Assert.False(movement.jumpSound.isPlaying);
        // 80 frames are 1.6 s, enough to fall back to y 1, after which the jump sound is playing.
        for (int i = 0; i < 80; i++)
        {
            Game.Frame("");
        }
        Assert.True(movement.jumpSound.isPlaying);
        Assert.Equal(1f, player.transform.position.y, 1);

        Game.Start();
        player = GameObject.Find("Player");
        // Starting the player 1 unit above the floor means Space finds no ground: it gives no
        // lift, and the player only falls.
        player.transform.position = new Vector3(0f, 2f, 0f);
        Game.Frame("Space");
        Assert.True(player.transform.position.y < 2f);
    }

    [Fact]
    public void WalkAnimationFollowsTheMovementButtons()
    {
        Animator animator = player.GetComponentInChildren<Animator>();
        Game.Frame("A");
        Assert.True(animator.GetBool("PlayerWalkingMaybe"));
        Game.Frame("");
        Assert.False(animator.GetBool("PlayerWalkingMaybe"));
    }

    [Fact]
    public void LookingAtThingsDescribesThem()
    {
        // An empty first frame runs the scripts' Start, and the bed straight ahead is described in
        // Bob.
        Game.Frame("");
        Assert.Equal("My bed.", look.Bob.text);
        Game.Frame("Right");
        Assert.Equal("My lamp. It gives off a powerful light.", look.Larry.text);
        // Setting the light to black by hand makes the next frame describe the lamp as off.
        look.Steve.color = Color.black;
        Game.Frame("");
        Assert.Equal("My lamp. It's off.", look.Bob.text);
        Game.Frame("Left");
        Game.Frame("Left");
        Assert.Equal("My journal, that I write in.", look.Bob.text);
        Game.Frame("Up");
        // Looking up meets no box, so the text is cleared.
        Assert.Equal("", look.Bob.text);
    }

    [Fact]
    public void ZOnTheLampTogglesItsLights()
    {
        // The first Z turns both lamp lights black; the second turns them back to the color given
        // by HSVToRGB(0.2, 0.45, 1).
        Game.Frame("Right Z");
        Assert.Equal(Color.black, look.Steve.color);
        Assert.Equal(Color.black, look.Steve2.color);
        Game.Frame("Z");
        Assert.Equal(Color.HSVToRGB(0.2f, 0.45f, 1f), look.Steve.color);
        Assert.Equal(Color.HSVToRGB(0.2f, 0.45f, 1f), look.Steve2.color);
    }

    [Fact]
    public void SleepingLeadsToTheNexusWithTheRigKept()
    {
        // Z while facing the bed leads to Nexus, and the rig comes along while Bed1 is removed.
        Game.Frame("Z");
        Assert.Equal("Nexus", Scene);
        Assert.Same(player, GameObject.FindGameObjectWithTag("Player"));
        Assert.True(GameObject.FindGameObjectWithTag("Canvas") && GameObject.FindGameObjectWithTag("LampyLight"));
        Assert.False(GameObject.Find("Bed1"));
        Assert.True(player.GetComponent<GetAreasVisited>().beenInNexus);
        Assert.Equal(look.Josh2, player.transform.position);
    }

    [Fact]
    public void ReturningRemovesTheNewCopiesAndPutsThePlayerAtTheStart()
    {
        Game.Frame("Z");
        Game.Frame("X");
        Assert.Equal("SampleScene", Scene);
        // The rig built again with SampleScene adds three roots tagged TagTeam1; a few frames
        // later they are gone and the kept player is the one left.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("TagTeam1").Length);
        for (int i = 0; i < 3; i++)
        {
            Game.Frame("");
        }
        Assert.Empty(GameObject.FindGameObjectsWithTag("TagTeam1"));
        Assert.Same(player, GameObject.Find("Player"));
        Assert.Equal(look.JoshTheFirst, player.transform.position);
    }

    [Fact]
    public void JournalOpensTheMenuThatSavesAndLoadsTheEffects()
    {
        string save = Application.persistentDataPath + "/savefile1.save";
        Game.Frame("Left Z");
        Assert.Equal("SaveGameMenu", Scene);
        Assert.Same(player, GameObject.Find("Player"));
        // With no save file yet, LoadGame and TerminateGame change neither the scene nor the
        // effects.
        Game.Frame("LoadGame TerminateGame");
        Assert.Equal("SaveGameMenu", Scene);
        Assert.False(effects.HaveEffectLight || effects.HaveEffectMusic || effects.HaveEffectUnloop);
        effects.HaveEffectLight = true;
        effects.HaveEffectUnloop = true;
        Game.Frame("Save");
        // The file holds the three effect flags, as saved by the Save button.
        Assert.Equal("{\"LampEffectEarned\":true,\"SongEffectEarned\":false,\"WorldLoopEffectEarned\":true}", File.ReadAllText(save));
        effects.HaveEffectLight = false;
        effects.HaveEffectMusic = true;
        // Loading brings back the saved flags over the ones set since, and returns to SampleScene.
        Game.Frame("LoadGame");
        Assert.Equal("SampleScene", Scene);
        Assert.True(effects.HaveEffectLight && effects.HaveEffectUnloop && !effects.HaveEffectMusic);

        // These frames let the new rig copies go before the journal is used again.
        for (int i = 0; i < 3; i++)
        {
            Game.Frame("");
        }
        Game.Frame("Left Z");
        Game.Frame("TerminateGame");
        Assert.Equal("SampleScene", Scene);
        Assert.False(File.Exists(save));
        for (int i = 0; i < 3; i++)
        {
            Game.Frame("");
        }
        Game.Frame("Left Z");
        Game.Frame("X");
        Assert.Equal("SampleScene", Scene);
    }

    [Fact]
    public void XWakesUpOutsideSampleSceneOnly()
    {
        Camera camera = look.GetComponent<Camera>();
        Game.Frame("Z");
        // Setting Skybox again after Z means only X can have set SolidColor in the check below.
        camera.clearFlags = CameraClearFlags.Skybox;
        Game.Frame("X");
        Assert.Equal("SampleScene", Scene);
        Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
        GameObject bed = GameObject.Find("Bed1");
        Game.Frame("X");
        // X in SampleScene does not reload the scene, since Bed1 is still the same object.
        Assert.Same(bed, GameObject.Find("Bed1"));
    }

    [Fact]
    public void FallingOffWakesUpInSampleScene()
    {
        Camera camera = look.GetComponent<Camera>();
        Game.Frame("Z");
        camera.clearFlags = CameraClearFlags.Skybox;
        // A spotlight made under this name is moved to the player on the next frame.
        GameObject spotLight = new GameObject("umbrellaSpotLight1");
        Game.Frame("");
        Assert.Equal(player.transform.position, spotLight.transform.position);
        // y -20 is below the falloff of -10, so this frame wakes the player in SampleScene.
        player.transform.position = new Vector3(0f, -20f, 0f);
        Game.Frame("");
        Assert.Equal("SampleScene", Scene);
        Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
    }
}
