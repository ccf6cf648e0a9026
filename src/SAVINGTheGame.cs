/*
 * Saves, loads and deletes the Player's three earned-effect flags as JSON in savefile1.save under
 * the persistent data path. Save, LoadGame and TerminateGame are public entry points. Save, and
 * LoadGame when a file exists, need an object named Player with an EffectsHolder.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

/// <summary>
/// Serializable so JsonUtility writes its public bool fields, for example
/// {"LampEffectEarned":true,"SongEffectEarned":false,"WorldLoopEffectEarned":false}.
/// </summary>
[System.Serializable]
    public class SaveGame
    {
        public bool LampEffectEarned;
        public bool SongEffectEarned;
        public bool WorldLoopEffectEarned;
    }
public class SAVINGTheGame : MonoBehaviour
{
    private SaveGame CreateSaveGameObject()
    {
        SaveGame savegame = new SaveGame();
        savegame.LampEffectEarned = GameObject.Find("Player").GetComponent<EffectsHolder>().HaveEffectLight;
        savegame.SongEffectEarned = GameObject.Find("Player").GetComponent<EffectsHolder>().HaveEffectMusic;
        savegame.WorldLoopEffectEarned = GameObject.Find("Player").GetComponent<EffectsHolder>().HaveEffectUnloop;
        return savegame;

    }
    // Update is called once per frame
    public void Update()
    {
        // Confined every frame, so the pointer stays free within the window after MouseLook's
        // Start locked it.
        Cursor.lockState = CursorLockMode.Confined;
    }

    public void Save()
    {
        SaveGame savegame = CreateSaveGameObject();

        string json = JsonUtility.ToJson(savegame);
        // WriteAllText replaces any earlier file, so there is a single save slot.
        File.WriteAllText(Application.persistentDataPath + "/savefile1.save", json);
        Debug.Log("Yay! Save game works!");
    }

    public void LoadGame()
    {
        if(File.Exists(Application.persistentDataPath + "/savefile1.save"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/savefile1.save");
            SaveGame savegame = JsonUtility.FromJson<SaveGame>(json);

            GameObject.Find("Player").GetComponent<EffectsHolder>().HaveEffectLight = savegame.LampEffectEarned;
            GameObject.Find("Player").GetComponent<EffectsHolder>().HaveEffectMusic = savegame.SongEffectEarned;
            GameObject.Find("Player").GetComponent<EffectsHolder>().HaveEffectUnloop = savegame.WorldLoopEffectEarned;
            Debug.Log("Game Loaded");
            Debug.Log(savegame.LampEffectEarned);
            Debug.Log(savegame.SongEffectEarned);
            Debug.Log(savegame.WorldLoopEffectEarned);
            // SampleScene loads only after the flags are copied, so the existing Player must
            // survive the load to keep them.
            SceneManager.LoadScene("SampleScene");
        }
        else
        {
            Debug.Log("No game saved!");
        }
    }

    public void TerminateGame()
    {
        if(File.Exists(Application.persistentDataPath + "/savefile1.save"))
        {
            // With no file, both load and delete only log a message and stay in the current scene.
            File.Delete(Application.persistentDataPath + "/savefile1.save");
            Debug.Log("Game Deleted");
            SceneManager.LoadScene("SampleScene");
        }
        else
        {
            Debug.Log("No Save to delete!");
        }
    }
}
