/*
 * Hooks scene loading once, through the static constructor, so that every load the engine applies
 * calls Build, which makes that scene's objects from Box, Child and Rig. Start wipes the engine,
 * asks for SampleScene and runs one frame to apply that load. No script has been added before that
 * frame, so the scripts' Start methods run on the first typed frame. Frame turns each word of a
 * line into entries in Input's sets and axes, or into a call on the save menu, then runs one
 * engine frame, whose end clears that input again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity does: builds each scene's objects as it loads, as the scripts expect
/// to find them, and turns a typed line into one frame's input. SampleScene and SaveGameMenu are
/// built here; every other scene loads empty.
/// </summary>
public static class Game
{
    /// <summary>
    /// Layer numbers are bit indexes in masks: GroundLayer 8 gives groundMask 1 &lt;&lt; 8 = 256,
    /// which is why the floor boxes, and not the player on layer 14, count as ground.
    /// </summary>
    public const int GroundLayer = 8;
    public const int InspectLayer = 10;
    public const int PlayerLayer = 14;

    // One arrow moves the mouse far enough to turn a quarter, at MouseLook's sensitivity.
    static readonly Dictionary<string, (string axis, float value)> typedAxes = new Dictionary<string, (string axis, float value)>
    {
        // Values are set, not added, so D typed twice on one line still gives Horizontal 1, while
        // W and D together fill both axes at once.
        ["W"] = ("Vertical", 1f),
        ["S"] = ("Vertical", -1f),
        ["A"] = ("Horizontal", -1f),
        ["D"] = ("Horizontal", 1f),
        ["Left"] = ("Mouse X", -45f),
        ["Right"] = ("Mouse X", 45f),
        ["Up"] = ("Mouse Y", 45f),
        ["Down"] = ("Mouse Y", -45f)
    };

    static Game()
    {
        // A static constructor runs once, so calling Start again in the same process does not add
        // a second handler, and each load builds its scene once.
        SceneManager.sceneLoaded += Build;
    }

    // Starts a new run in SampleScene.
    public static void Start()
    {
        // Clear drops kept objects too, so no rig from an earlier run survives into the new one.
        Engine.Clear();
        SceneManager.LoadScene("SampleScene");
        // The load only takes effect at the end of this frame, when Build runs; the new behaviours
        // get Start on the next frame.
        Engine.Frame();
    }

    // One frame, from a typed line: KeyCode names pressed, W A S D held, Space to jump, arrows to
    // move the mouse, and the save menu's buttons Save, LoadGame and TerminateGame.
    public static void Frame(string line)
    {
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // The round-trip check rejects input that Enum.TryParse accepts but is not a name,
            // such as "1", which parses to Alpha1 but prints as "Alpha1".
            if (Enum.TryParse(word, out KeyCode key) && key.ToString() == word)
            {
                Input.keysDown.Add(key);
            }
            else if (typedAxes.TryGetValue(word, out (string axis, float value) typed))
            {
                Input.axes[typed.axis] = typed.value;
                // W, A, S and D also hold the button named after their axis, so
                // GetButton("Vertical") or GetButton("Horizontal") sees them; arrow words only
                // move the mouse axes.
                if (!typed.axis.StartsWith("Mouse"))
                {
                    Input.buttons.Add(typed.axis);
                }
            }
            else if (word == "Space")
            {
                // Space both holds Jump and presses it this frame.
                Input.buttons.Add("Jump");
                Input.buttonsDown.Add("Jump");
            }
            else if (word is "Save" or "LoadGame" or "TerminateGame" && GameObject.Find("SaveGameMenu"))
            {
                // Calls the public SAVINGTheGame method whose name matches the word, as a click on
                // that button would.
                typeof(SAVINGTheGame).GetMethod(word).Invoke(GameObject.Find("SaveGameMenu").GetComponent<SAVINGTheGame>(), null);
            }
        }
        // Any other word is ignored, and an empty line still runs one frame with no input.
        Engine.Frame();
    }

    static void Build(Scene scene)
    {
        if (scene.name == "SampleScene")
        {
            // A rig is built on every load of SampleScene, so coming back with a kept rig leaves a
            // second, new copy in the scene.
            Rig();
            // The floor's top face is at y = -0.5 + 1 / 2 = 0, where the player's box (centre y 1,
            // height 2) rests.
            Box("Floor", GroundLayer, new Vector3(0f, -0.5f, 0f), new Vector3(100f, 1f, 100f));
            // From the start, the bed lies straight ahead on +z, the lamp a quarter turn right on
            // +x and the journal a quarter turn left on -x.
            Box("Bed1", InspectLayer, new Vector3(0f, 1f, 3f), new Vector3(2f, 2f, 2f));
            Box("Lampy", InspectLayer, new Vector3(3f, 1f, 0f), new Vector3(1f, 2f, 1f));
            Box("Journal1", InspectLayer, new Vector3(-3f, 1f, 0f), new Vector3(1f, 2f, 1f));
        }
        if (scene.name == "SaveGameMenu")
        {
            // The name matters: Frame finds the menu by this name before it calls a button method.
            GameObject menu = new GameObject("SaveGameMenu");
            menu.AddComponent<SAVINGTheGame>();
            menu.AddComponent<CancelMenu>();
            // The menu scene gets its own floor, so the kept player still has ground under it.
            Box("Floor", GroundLayer, new Vector3(0f, -0.5f, 0f), new Vector3(100f, 1f, 100f));
        }
    }

    // A collider box, the shape of everything solid here.
    public static GameObject Box(string name, int layer, Vector3 position, Vector3 scale)
    {
        GameObject box = new GameObject(name);
        box.layer = layer;
        // The box has no parent, so its local position is its world position.
        box.transform.localPosition = position;
        box.transform.localScale = scale;
        box.AddComponent<MeshCollider>();
        return box;
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    // The player rig; its three roots are tagged TagTeam1 until MouseLook keeps them.
    static void Rig()
    {
        GameObject player = new GameObject("Player") { tag = "TagTeam1", layer = PlayerLayer };
        player.transform.localPosition = new Vector3(0f, 1f, 0f);
        player.transform.localScale = new Vector3(1f, 2f, 1f);
        playerMovementScript movement = player.AddComponent<playerMovementScript>();
        movement.controller = player.AddComponent<CharacterController>();
        movement.groundCheck = Child("groundCheck", player, new Vector3(0f, -1f, 0f)).transform;
        // No box built here is on layers 4, 9 or 11, so of these four masks only groundMask can
        // match anything built here.
        movement.groundMask = 1 << GroundLayer;
        movement.liquidMask = 1 << 4;
        movement.grassMask = 1 << 9;
        movement.npcMask = 1 << 11;
        // Each sound gets its own source, so whether each one is playing can be checked apart from
        // the others.
        movement.stepSound = player.AddComponent<AudioSource>();
        movement.stepSoundPuddle = player.AddComponent<AudioSource>();
        movement.stepSoundGrass = player.AddComponent<AudioSource>();
        movement.jumpSound = player.AddComponent<AudioSource>();
        movement.jumpSoundPuddle = player.AddComponent<AudioSource>();
        movement.jumpSoundGrass = player.AddComponent<AudioSource>();
        // The step loops play from the start; the script only pauses and unpauses them.
        movement.stepSound.Play();
        movement.stepSoundPuddle.Play();
        movement.stepSoundGrass.Play();
        EffectsHolder effects = player.AddComponent<EffectsHolder>();
        effects.Jerry = player.AddComponent<Light>();
        effects.Lemmings = player.AddComponent<AudioSource>();
        effects.Lemmings2 = player.AddComponent<AudioSource>();
        effects.Lemmings3 = player.AddComponent<AudioSource>();
        player.AddComponent<GetAreasVisited>();
        // The test moves the player to y -20, below this value, and expects to wake in
        // SampleScene.
        player.AddComponent<Falloff>().falloff = -10f;
        player.AddComponent<WakeUp>();
        player.AddComponent<Quit>();
        GameObject body = Child("Body", player, new Vector3());
        body.AddComponent<Animator>();
        body.AddComponent<Animation>();
        // The Animator sits on the child Body, so it is reached through GetComponentInChildren.
        player.AddComponent<PlayerAnimMove>().Larry = body;

        // In this engine a parent's scale does not apply to its children's positions, so the
        // camera's world height is 1 + 0.5 = 1.5.
        GameObject camera = Child("Main Camera", player, new Vector3(0f, 0.5f, 0f));
        camera.AddComponent<Camera>();
        MouseLook look = camera.AddComponent<MouseLook>();
        GameObject canvas = new GameObject("Canvas") { tag = "TagTeam1" };
        GameObject lampy = new GameObject("lampy") { tag = "TagTeam1" };
        look.playerBody = player.transform;
        look.player = player;
        look.canvas = canvas;
        look.lampy = lampy;
        look.effectSFX = player.AddComponent<AudioSource>();
        look.Bob = Child("Bob", canvas, new Vector3()).AddComponent<Text>();
        look.Larry = Child("Larry", canvas, new Vector3()).AddComponent<Text>();
        Child("IsWorldLoopOn", canvas, new Vector3()).AddComponent<Image>();
        look.Steve = lampy.AddComponent<Light>();
        look.Steve2 = lampy.AddComponent<Light>();
        // Read when the rig is built, so it holds the player's starting point (0, 1, 0).
        look.JoshTheFirst = player.transform.position;
        look.Josh = new Vector3(10f, 1f, 0f);
        look.Josh2 = new Vector3(20f, 1f, 0f);
        look.Josh3 = new Vector3(30f, 1f, 0f);
        look.Josh4 = new Vector3(40f, 1f, 0f);
        look.Josh5 = new Vector3(50f, 1f, 0f);
        look.Josh6 = new Vector3(60f, 1f, 0f);
        look.Josh7 = new Vector3(70f, 1f, 0f);
    }
}
