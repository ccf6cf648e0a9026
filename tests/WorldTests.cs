/*
 * These tests drive the SampleScene setup through Game.Frame, which takes the keys held for that
 * frame as a string, with an empty string meaning no key. They share the partial class's look,
 * player and effects objects and its Scene name, and add only the named objects each job finds.
 * They check travel from nexus things and doors, effect pickups and their keys, the song and
 * ghost-wall cycle, and edge wrapping.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs met beyond the bedroom: each test adds to the SampleScene rig the few objects its job
/// looks up.
/// </summary>
public partial class GameTests
{
    // Something to look at, just in front of the camera.
    GameObject Ahead(string name)
    {
        // This places a half-unit box on the inspect layer 1.5 units along the camera's forward,
        // so it sits right in view.
        return Game.Box(name, Game.InspectLayer, look.transform.position + look.transform.forward * 1.5f, new Vector3(0.5f, 0.5f, 0.5f));
    }

    [Fact]
    public void ZOnTheNexusThingsTravelsToTheirWorlds()
    {
        Game.Frame("Z");
        foreach ((string thing, string world, Vector3 arrival) in new[] { ("Umbrella11", "PuddleWorld", look.Josh), ("Pizza1", "RestaurantWorld", look.Josh3), ("NexusLamp", "PondWorld", look.Josh4) })
        {
            Ahead(thing);
            Game.Frame("Z");
            Assert.Equal(world, Scene);
            // Each world must also place the player at its own arrival point; for example, Pizza1
            // leads to RestaurantWorld at look.Josh3.
            Assert.Equal(arrival, player.transform.position);
        }
    }

    [Fact]
    public void StandingInADoorLoadsItsWorld()
    {
        Camera camera = look.GetComponent<Camera>();
        camera.clearFlags = CameraClearFlags.SolidColor;
        Game.Frame("Z");
        foreach ((string probe, string world, Vector3 arrival) in new[] { ("IsPlayerInDoor", "SkyIslandsWorld", look.Josh5), ("TestForPlayer", "EerieStairwayWorld", look.Josh6), ("TestForPlayer2", "PlaygroundWorld", look.Josh7) })
        {
            string before = Scene;
            Transform door = new GameObject(probe).transform;
            // A door 3 units away must not load anything, while 1.4 units away must, so the
            // trigger distance lies between the two.
            door.position = player.transform.position + new Vector3(0f, 0f, 3f);
            Game.Frame("");
            Assert.Equal(before, Scene);
            door.position = player.transform.position + new Vector3(0f, 0f, 1.4f);
            Game.Frame("");
            Assert.Equal(world, Scene);
            Assert.Equal(arrival, player.transform.position);
        }
        // The camera started on a solid-color clear, and after the doors it must be back on
        // skybox.
        Assert.Equal(CameraClearFlags.Skybox, camera.clearFlags);
    }

    [Fact]
    public void PickupsUnlockEffectsWithOneMessageEach()
    {
        GameObject music = new GameObject("PuddleWorldMusic") { tag = "SceneMusic" };
        AudioSource puddleMusic = music.AddComponent<AudioSource>();
        // One box is reused and renamed for each pickup, so every name is seen through the same
        // object in view.
        GameObject thing = Ahead("");
        foreach (string name in new[] { "RestaurantGramophone1", "LampThang1", "WorldLoopEffectThing" })
        {
            thing.name = name;
            Game.Frame("Z");
            Assert.True(look.effectSFX.isPlaying);
            Assert.StartsWith("New Effect!", look.Bob.text);
            // Only the lamp pickup mutes the music tagged SceneMusic.
            Assert.Equal(name == "LampThang1", puddleMusic.mute);
            look.effectSFX.Pause();
            // A second Z on the same thing must not replay the sound, so each pickup gives one
            // sound and one message.
            Game.Frame("Z");
            Assert.False(look.effectSFX.isPlaying);
        }
        Assert.True(effects.HaveEffectMusic && effects.HaveEffectLight && effects.HaveEffectUnloop);
        // Counting the repeated Z frame, the last message is still shown 79 frames after its
        // pickup and gone by frame 82. The music comes back unmuted at the same time.
        for (int i = 0; i < 78; i++)
        {
            Game.Frame("");
        }
        Assert.StartsWith("New Effect! Press '3'", look.Bob.text);
        for (int i = 0; i < 3; i++)
        {
            Game.Frame("");
        }
        Assert.Equal("", look.Bob.text);
        Assert.False(puddleMusic.mute);
    }

    [Fact]
    public void LampAndLoopKeysWorkOnlyWithTheirEffects()
    {
        Image icon = GameObject.Find("IsWorldLoopOn").GetComponent<Image>();
        // Without their effects, neither key changes the light or turns on the loop icon.
        Game.Frame("Alpha1 Alpha3");
        Assert.Equal(Color.black, effects.Jerry.color);
        Assert.False(effects.LoopEndEffectOn || icon.enabled);
        effects.HaveEffectLight = true;
        effects.HaveEffectUnloop = true;
        Game.Frame("Alpha1 Alpha3");
        Assert.Equal(Color.white, effects.Jerry.color);
        Assert.True(effects.LoopEndEffectOn && icon.enabled);
        Assert.Equal(Color.white, icon.color);
        // A second press toggles both back, and the icon stays enabled but turns black.
        Game.Frame("Alpha1 Alpha3");
        Assert.Equal(Color.black, effects.Jerry.color);
        Assert.False(effects.LoopEndEffectOn);
        Assert.Equal(Color.black, icon.color);
    }

    [Fact]
    public void TwoStepsThroughTheTracksAndTheGhostWalls()
    {
        AudioSource sceneMusic = new GameObject("SceneMusic") { tag = "SceneMusic" }.AddComponent<AudioSource>();
        AudioSource[] tracks = { effects.Lemmings, effects.Lemmings2, effects.Lemmings3 };
        GameObject[] walls = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            walls[i] = Game.Box("GhostWall", 0, new Vector3(40f, 1f, 40f + 2f * i), new Vector3(1f, 2f, 1f));
            walls[i].tag = "GhostWallLevel" + (i + 1);
            walls[i].AddComponent<MeshRenderer>();
        }
        // Alpha2 does nothing while HaveEffectMusic is false.
        Game.Frame("Alpha2");
        Assert.Equal(0, effects.SongNumber);
        effects.HaveEffectMusic = true;
        for (int song = 1; song <= 4; song++)
        {
            // Each Alpha2 step advances the song, and the idle frame after it lets the change
            // apply. Songs 1 to 3 play and unmute the matching track and hide and disable its
            // wall, while song 4 plays none of them and unmutes the scene music.
            Game.Frame("Alpha2");
            Game.Frame("");
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(i + 1 == song, tracks[i].isPlaying);
                Assert.Equal(i + 1 != song, tracks[i].mute);
                Assert.Equal(i + 1 != song, walls[i].GetComponent<MeshRenderer>().enabled);
                Assert.Equal(i + 1 != song, walls[i].GetComponent<MeshCollider>().enabled);
                // Pausing each track after it is checked means isPlaying on the next pass shows
                // only a fresh start.
                tracks[i].Pause();
            }
            Assert.Equal(song != 4, sceneMusic.mute);
        }
    }

    [Fact]
    public void CrossingAnEdgeWrapsOnlyThatCoordinate()
    {
        WorldLoop loop = new GameObject("WorldLoop").AddComponent<WorldLoop>();
        loop.worldedgeX = 20f;
        loop.worldedgeZ = 20f;
        Vector3 Cross(Vector3 from)
        {
            player.transform.position = from;
            Game.Frame("");
            return player.transform.position;
        }
        // An x of 21 is past the edge of 20, so x wraps to -20 while y and z stay put. A z of -21
        // likewise wraps to 20.
        Assert.Equal(new Vector3(-20f, 1f, 5f), Cross(new Vector3(21f, 1f, 5f)));
        Assert.Equal(new Vector3(3f, 1f, 20f), Cross(new Vector3(3f, 1f, -21f)));
        loop.optionalY = 4f;
        loop.optionalY2 = 6f;
        // Wrapping across z forward sets y to optionalY (4), and wrapping backward sets it to
        // optionalY2 (6).
        Assert.Equal(new Vector3(3f, 4f, -20f), Cross(new Vector3(3f, 1f, 21f)));
        Assert.Equal(new Vector3(3f, 6f, 20f), Cross(new Vector3(3f, 1f, -21f)));
        loop.worldedgeX = 0f;
        // An edge of zero turns wrapping off on that axis, so an x of 30 stays.
        Assert.Equal(new Vector3(30f, 1f, 5f), Cross(new Vector3(30f, 1f, 5f)));
        loop.worldedgeZ = 0f;
        loop.worldedgeY = 10f;
        loop.optionalY = 0f;
        // A y of 11 is past the edge of 10 and wraps to -10.
        Assert.Equal(new Vector3(3f, -10f, 3f), Cross(new Vector3(3f, 11f, 3f)));
        effects.LoopEndEffectOn = true;
        Assert.Equal(new Vector3(3f, 1f, 21f), Cross(new Vector3(3f, 1f, 21f)));
    }
}
