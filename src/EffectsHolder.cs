/*
 * Applies three unlockable player effects to the scene every frame: a light toggle that turns
 * Jerry white or black, a world-loop toggle shown on the IsWorldLoopOn image, and a music selector
 * that picks one of three tracks. The Have flags are set by MouseLook interactions and by loading
 * a save, and they decide which keys work. Keys 1, 2 and 3 change a toggle or SongNumber. Later in
 * the same frame the light colour, the indicator image and the mute and ghost-wall state for
 * SongNumber are applied again, so that block keeps the world matching the flags.
 */
using UnityEngine;

public class EffectsHolder : MonoBehaviour
{
    public bool HaveEffectLight = false;
    public bool LightEffectOn = false;
    public bool HaveEffectUnloop = false;
    public bool LoopEndEffectOn = false;
    public Light Jerry;
    public bool HaveEffectMusic = false;
    public int SongNumber = 0;
    public AudioSource Lemmings;
    public AudioSource Lemmings2;
    public AudioSource Lemmings3;
    public Sprite Sprite1;
    public Sprite Sprite2;

    // Update is called once per frame
    void Update()
    {
        
        // SongNumber reaches 4 when key 2 is pressed on track 3. That frame plays nothing and
        // matches no case below, and this check returns it to 0 on the next frame, so the cycle
        // runs 0, 1, 2, 3, (4), 0.
        if(SongNumber > 3)
        {
            SongNumber = 0;
        }
        
        // Without the light effect the toggle cannot stay on, so Jerry is set black further down.
        if(HaveEffectLight == false)
        {
            LightEffectOn = false;
        }
        if(HaveEffectLight == true && Input.GetKeyDown(KeyCode.Alpha1))
        {
            if(LightEffectOn == true)
            {
                LightEffectOn = false;
            }
            else if(LightEffectOn == false)
            {
                LightEffectOn = true;
            }
        }
        if(HaveEffectUnloop == true && Input.GetKeyDown(KeyCode.Alpha3))
        {
            if(LoopEndEffectOn == true)
            {
                LoopEndEffectOn = false;
            }
            else if(LoopEndEffectOn == false)
            {
                LoopEndEffectOn = true;
            }
        }
        // Without the music effect SongNumber is held at 0, which keeps scene music playing and
        // the three tracks muted.
        if(HaveEffectMusic == false)
        {
            SongNumber = 0;
        }
        // Needs an object named IsWorldLoopOn with an Image in the scene; otherwise
        // GameObject.Find returns null and these calls throw every frame. The image shows only
        // once the unloop effect is owned, and its colour shows the toggle: white for on, black
        // for off.
        if(HaveEffectUnloop == true)
        {
            GameObject.Find("IsWorldLoopOn").GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        else if(HaveEffectUnloop == false)
        {
            GameObject.Find("IsWorldLoopOn").GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        if(LoopEndEffectOn == true)
        {
            GameObject.Find("IsWorldLoopOn").GetComponent<UnityEngine.UI.Image>().color = Color.white;
        }
        else if(LoopEndEffectOn == false)
        {
            GameObject.Find("IsWorldLoopOn").GetComponent<UnityEngine.UI.Image>().color = Color.black;
        }
        if(LightEffectOn == true)
        {
            Jerry.color = Color.white;
        }
        if(LightEffectOn == false)
        {
            Jerry.color = Color.black;
        }
        // Play is called only on the press that selects a track. Switching does not stop the
        // earlier track; the switch below, which runs every frame, only mutes it.
        if(HaveEffectMusic == true && Input.GetKeyDown(KeyCode.Alpha2))
        {
            SongNumber = SongNumber + 1;
                switch(SongNumber)
                {
                    case 1:
                    Lemmings.Play();
                    break;
                    case 2:
                    Lemmings2.Play();
                    break;
                    case 3:
                    Lemmings3.Play();
                    break;
                }
        }
        // Each track opens one set of ghost walls by disabling their renderers and colliders, and
        // restores the set opened by the previous track. Track 1 opens Level1, 2 opens Level2 and
        // restores Level1, 3 opens Level3 and restores Level2, and 0 restores Level3.
        switch(SongNumber)
        {
            case 0:
            // Scene music is unmuted only on track 0, and tracks 1 to 3 mute every object tagged
            // SceneMusic; each tagged object needs an AudioSource.
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("SceneMusic").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("SceneMusic")[i].GetComponent<AudioSource>().mute = false;
            }
            Lemmings.mute = true;
            Lemmings2.mute = true;
            Lemmings3.mute = true;
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("GhostWallLevel3").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("GhostWallLevel3")[i].GetComponent<MeshRenderer>().enabled = true;
                GameObject.FindGameObjectsWithTag("GhostWallLevel3")[i].GetComponent<MeshCollider>().enabled = true;
            }
            break;
            case 1:
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("SceneMusic").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("SceneMusic")[i].GetComponent<AudioSource>().mute = true;
            }
            Lemmings.mute = false;
            Lemmings2.mute = true;
            Lemmings3.mute = true;
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("GhostWallLevel1").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("GhostWallLevel1")[i].GetComponent<MeshRenderer>().enabled = false;
                GameObject.FindGameObjectsWithTag("GhostWallLevel1")[i].GetComponent<MeshCollider>().enabled = false;
            }
            break;
            case 2:
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("SceneMusic").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("SceneMusic")[i].GetComponent<AudioSource>().mute = true;
            }
            Lemmings.mute = true;
            Lemmings2.mute = false;
            Lemmings3.mute = true;
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("GhostWallLevel2").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("GhostWallLevel2")[i].GetComponent<MeshRenderer>().enabled = false;
                GameObject.FindGameObjectsWithTag("GhostWallLevel2")[i].GetComponent<MeshCollider>().enabled = false;
            }
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("GhostWallLevel1").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("GhostWallLevel1")[i].GetComponent<MeshRenderer>().enabled = true;
                GameObject.FindGameObjectsWithTag("GhostWallLevel1")[i].GetComponent<MeshCollider>().enabled = true;
            }
            break;
            case 3:
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("SceneMusic").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("SceneMusic")[i].GetComponent<AudioSource>().mute = true;
            }
            Lemmings.mute = true;
            Lemmings2.mute = true;
            Lemmings3.mute = false;
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("GhostWallLevel2").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("GhostWallLevel2")[i].GetComponent<MeshRenderer>().enabled = true;
                GameObject.FindGameObjectsWithTag("GhostWallLevel2")[i].GetComponent<MeshCollider>().enabled = true;
            }
            for(int i = 0; i < GameObject.FindGameObjectsWithTag("GhostWallLevel3").Length; i++)
            {
                GameObject.FindGameObjectsWithTag("GhostWallLevel3")[i].GetComponent<MeshRenderer>().enabled = false;
                GameObject.FindGameObjectsWithTag("GhostWallLevel3")[i].GetComponent<MeshCollider>().enabled = false;
            }
            break;
        }
    }
}
