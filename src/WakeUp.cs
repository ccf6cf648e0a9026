/*
 * Pressing X outside the scene named SampleScene switches the Player's child camera to solid-color
 * clearing, then loads SampleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WakeUp : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X) && SceneManager.GetActiveScene() != SceneManager.GetSceneByName("SampleScene"))
        {
            GameObject.Find("Player").GetComponentInChildren<Camera>().clearFlags = CameraClearFlags.SolidColor;
            SceneManager.LoadScene("SampleScene");
        }
    }
}
