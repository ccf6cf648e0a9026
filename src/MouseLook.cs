/*
 * Runs the first-person camera and the look-and-press interactions. Each frame the mouse sets
 * camera pitch and body yaw, then a 6-unit ray forward against layer 10 reacts to the hit
 * collider's name. It can show a caption in both Bob and Larry, toggle the lamp lights, grant
 * effects on the Player's EffectsHolder, or load another scene on Z. Spheres at three named marker
 * objects test layer 14 and load a world on overlap. textTimer holds a new-effect caption up and
 * scene music down for a while.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MouseLook : MonoBehaviour
{
    public Scene Mickey;
    public float mouseSensitivity = 100f;
    public Transform playerBody;
    public GameObject player;
    public GameObject canvas;
    public GameObject lampy;
    public Transform M_R_Ducks;
    public Transform M_R_Not;
    public Transform OSMR;
    public AudioSource effectSFX;
    public Texture ddd;
    float xRotation = 0f;
    public Text Bob;
    public Text Larry;
    public Light Steve;
    public Light Steve2;
    /// <summary>
    /// textTimer loses 0.1 per frame rather than per second, so 8 lasts about 80 frames at any
    /// frame rate.
    /// </summary>
    public float textTime = 8f;
    private float textTimer = 0f;
    bool playerInSkyLandsDoor = false;
    bool playerInStairwayDoor = false;
    bool playerInPlaygroundTent = false;
    public Vector3 Josh;
    public Vector3 Josh2;
    public Vector3 Josh3;
    public Vector3 Josh4;
    public Vector3 Josh5;
    public Vector3 Josh6;
    public Vector3 Josh7;
    public Vector3 JoshTheFirst;
    /// <summary>
    /// Counts the start-placement frames in SampleScene. It is zeroed before leaving by the bed or
    /// the journal, so placement runs again the next time SampleScene is active.
    /// </summary>
    public int intThang = 0;
    private Quaternion Elmo = Quaternion.identity;

    void Start () {
            Cursor.lockState = CursorLockMode.Locked;
    }
   
    // Update is called once per frame
    void Update () {
        // Subtracting 0.1 from a float need not land exactly on zero, so clamping here and at the
        // end lets the equality test below fire.
        if(textTimer < 0)
        {
            textTimer = 0;
        }
        // With the timer done, captions are cleared, and SceneMusic is unmuted only while
        // EffectsHolder's SongNumber is 0. This needs a Player with an EffectsHolder. The clearing
        // comes before the raycast, so a caption stays only while its object is still looked at.
        if(textTimer == 0)
        {
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("SceneMusic").Length; i++)
            {
                if(GameObject.FindGameObjectsWithTag("SceneMusic")[i] && GameObject.Find("Player").GetComponent<EffectsHolder>().SongNumber == 0)
                {
                    GameObject.FindGameObjectsWithTag("SceneMusic")[i].GetComponent<AudioSource>().mute = false;
                }
            }
            Bob.text = "";
            Larry.text = "";
        }
        // Marker transforms are fetched again each frame because scenes change. If a marker is
        // missing, the old reference stays but goes unused, since the overlap checks below test
        // for the object again.
        if(GameObject.Find("IsPlayerInDoor"))
        {
            M_R_Ducks = GameObject.Find("IsPlayerInDoor").transform;
        }
        if(GameObject.Find("TestForPlayer"))
        {
            M_R_Not = GameObject.Find("TestForPlayer").transform;
        }
        if(GameObject.Find("TestForPlayer2"))
        {
            OSMR = GameObject.Find("TestForPlayer2").transform;
        }
        float raycastDistance = 6.0f;
        // Axis times sensitivity times frame time: an axis of 0.5 at sensitivity 100 and 0.02 s
        // gives 1 degree.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // Each mask has a single bit, so the look ray sees only layer 10 and the marker spheres
        // only layer 14.
        int layerMask = 1 << 10;

        int layerMask2 = 1 << 14;

        // Subtracting makes upward mouse motion look up, and the ±90 clamp stops the camera
        // flipping over. Pitch goes on this transform and yaw on the player body.
        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);

        playerBody.Rotate(Vector3.up * mouseX);

        RaycastHit hit;

        if(textTimer > 0)
        {
            textTimer = textTimer - 0.1f;
        }

        
        

        // Runs for the first 3 frames in SampleScene. It removes the TagTeam1 object, such as a
        // duplicate left by a reload, and puts the player at the start position, turned by Elmo,
        // which stays the identity rotation.
        if(GameObject.FindGameObjectWithTag("Player") && SceneManager.GetActiveScene() == SceneManager.GetSceneByName("SampleScene") && intThang < 3)
        {
            Destroy(GameObject.FindGameObjectWithTag("TagTeam1"));
            player.transform.SetPositionAndRotation(JoshTheFirst, Elmo);
            intThang++;
        }


        // Only the nearest layer-10 collider within range is tested. A collider whose name matches
        // none of the checks below leaves the captions as they are.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, raycastDistance, layerMask))
        {
            if(hit.collider.name == "Bed1")
            {
                Bob.text = "My bed.";
                Larry.text = "My bed.";
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    // SceneManager.LoadScene finishes on the next frame, so the tagging,
                    // DontDestroyOnLoad calls and repositioning after it still act on this frame's
                    // objects and carry player, canvas and lamp into Nexus.
                    intThang = 0;
                    SceneManager.LoadScene("Nexus");
                    player.tag = "Player";
                    canvas.tag = "Canvas";
                    lampy.tag = "LampyLight";
                    player.GetComponent<GetAreasVisited>().beenInNexus = true;
                    DontDestroyOnLoad(player);
                    DontDestroyOnLoad(canvas);
                    DontDestroyOnLoad(lampy);
                    player.transform.SetPositionAndRotation(Josh2, Elmo);
                }
            }
            if(hit.collider.name == "EndGamePlane")
            {
                Bob.text = "Congratulations! You've made it to the end of this game. Remember to subscribe on Gamejolt for future updates!";
                Larry.text = "Congratulations! You've made it to the end of this game. Remember to subscribe on Gamejolt for future updates!";
            }
            if(hit.collider.name == "Lampy")
            {
                // The caption and the toggle both read only Steve, and Steve2 stays in step
                // because both are set together. Z switches between black and the HSV colour with
                // hue 0.2, saturation 0.45 and value 1.
                if(Steve.color != Color.black)
                {
                    Bob.text = "My lamp. It gives off a powerful light.";
                    Larry.text = "My lamp. It gives off a powerful light.";
                }
                if(Steve.color == Color.black)
                {
                    Bob.text = "My lamp. It's off.";
                    Larry.text = "My lamp. It's off.";
                }
                if(Input.GetKeyDown(KeyCode.Z) && Steve.color != Color.black)
                {
                    Steve.color = Color.black;
                    Steve2.color = Color.black;
                }
                else if(Input.GetKeyDown(KeyCode.Z) && Steve.color == Color.black)
                {
                    Steve.color = Color.HSVToRGB(0.2f, 0.45f, 1f);
                    Steve2.color = Color.HSVToRGB(0.2f, 0.45f, 1f);
                }
            }
            if(hit.collider.name == "Umbrella1" || hit.collider.name == "Umbrella11")
            {
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    player.transform.SetPositionAndRotation(Josh, Elmo);
                    SceneManager.LoadScene("PuddleWorld");
                }
            }
            if(hit.collider.name == "Pizza1")
            {
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    player.transform.SetPositionAndRotation(Josh3, Elmo);
                    SceneManager.LoadScene("RestaurantWorld");
                }
            }
            if(hit.collider.name == "NexusLamp")
            {
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    player.transform.SetPositionAndRotation(Josh4, Elmo);
                    SceneManager.LoadScene("PondWorld");
                }
            }
            if(hit.collider.name == "RestaurantGramophone1" || hit.collider.name == "RestaurantGramophone11")
            {
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    // Setting the flag on the player's EffectsHolder grants the effect. Sound,
                    // caption and timer run only on the first grant, so later presses change
                    // nothing visible.
                    if(player.GetComponent<EffectsHolder>().HaveEffectMusic == false)
                    {
                        effectSFX.Play();
                        textTimer = textTime;
                        Bob.text = "New Effect! Press '2' to change the background music if you don't like the current track";
                        Larry.text = "New Effect! Press '2' to change the background music if you don't like the current track";
                    }
                    player.GetComponent<EffectsHolder>().HaveEffectMusic = true;
                }
            }
            if(hit.collider.name == "LampThang1")
            {
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    
                    if(player.GetComponent<EffectsHolder>().HaveEffectLight == false)
                    {
                        // Needs an object named PuddleWorldMusic with an AudioSource in the active
                        // scene.
                        GameObject.Find("PuddleWorldMusic").GetComponent<AudioSource>().mute = true;
                        effectSFX.Play();
                        textTimer = textTime;
                        Bob.text = "New Effect! Press '1' to toggle player lamp";
                        Larry.text = "New Effect! Press '1' to toggle player lamp";
                    }
                    player.GetComponent<EffectsHolder>().HaveEffectLight = true;
                }
            }
            if(hit.collider.name == "Journal1" || hit.collider.name == "Journal11")
            {
                Bob.text = "My journal, that I write in.";
                Larry.text = "My journal, that I write in.";
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    // Same hand-off as the bed, but to SaveGameMenu, and it neither moves the
                    // player nor sets beenInNexus.
                    intThang = 0;
                    SceneManager.LoadScene("SaveGameMenu");
                    player.tag = "Player";
                    canvas.tag = "Canvas";
                    lampy.tag = "LampyLight";
                    DontDestroyOnLoad(player);
                    DontDestroyOnLoad(canvas);
                    DontDestroyOnLoad(lampy);
                }
            }
            if(hit.collider.name == "Gramophone1" || hit.collider.name == "Gramophone11")
            {
                Bob.text = "...I don't remember this being here yesterday...";
                Larry.text = "...I don't remember this being here yesterday...";
            }
            if(hit.collider.name == "WorldLoopEffectThing")
            {
                if(Input.GetKeyDown(KeyCode.Z))
                {
                    
                    if(player.GetComponent<EffectsHolder>().HaveEffectUnloop == false)
                    {
                        effectSFX.Play();
                        textTimer = textTime;
                        Bob.text = "New Effect! Press '3' to toggle... well, You'll just have to find out.";
                        Larry.text = "New Effect! Press '3' to toggle... well, You'll just have to find out.";
                    }
                    player.GetComponent<EffectsHolder>().HaveEffectUnloop = true;
                }
            }
            if(hit.collider.name == "Poster1")
            {
                Bob.text = "Modern art.";
                Larry.text = "Modern art.";
            }
            if(hit.collider.name == "FirstMusicWall")
            {
                Bob.text = "'...2'";
                Larry.text = "'...2'";
            }
            
        }
        else
        {
            // Looking at nothing on layer 10 clears the captions at once, even a new-effect
            // caption whose timer is still running.
            Bob.text = "";
            Larry.text = "";
        }
        if(GameObject.Find("IsPlayerInDoor"))
        {
            // A sphere of radius 1 at each marker reports anything on layer 14 inside it.
            playerInSkyLandsDoor = Physics.CheckSphere(M_R_Ducks.position, 1f, layerMask2);
        }
        else
        {
            playerInSkyLandsDoor = false;
        }
        if(GameObject.Find("TestForPlayer"))
        {
            playerInStairwayDoor = Physics.CheckSphere(M_R_Not.position, 1f, layerMask2);
        }
        else
        {
            playerInStairwayDoor = false;
        }
        if(GameObject.Find("TestForPlayer2"))
        {
            playerInPlaygroundTent = Physics.CheckSphere(OSMR.position, 1f, layerMask2);
        }
        else
        {
            playerInPlaygroundTent = false;
        }

        // These loads fire on every frame the overlap holds, not just once. Each places the player
        // at its Josh vector. The sky world also switches this camera back to a skybox, which
        // Falloff sets to a solid colour before it reloads.
        if(playerInSkyLandsDoor == true)
        {
            SceneManager.LoadScene("SkyIslandsWorld");
            player.transform.SetPositionAndRotation(Josh5, Elmo);
            gameObject.GetComponent<Camera>().clearFlags = CameraClearFlags.Skybox;
        }
        if(playerInStairwayDoor == true)
        {
            player.transform.SetPositionAndRotation(Josh6, Elmo);
            SceneManager.LoadScene("EerieStairwayWorld");
        }
        if(playerInPlaygroundTent == true)
        {
            player.transform.SetPositionAndRotation(Josh7, Elmo);
            SceneManager.LoadScene("PlaygroundWorld");
        }

        if(textTimer < 0)
        {
            textTimer = 0;
        }
    }
}
