/*
 * Each frame, snaps umbrellaSpotLight1, if present, to the Player's position and rotation, and
 * reloads SampleScene once the Player drops below the falloff height, first switching the Player's
 * camera to a solid-colour clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Falloff : MonoBehaviour
{
    public float falloff;

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("umbrellaSpotLight1"))
        {
            GameObject.Find("umbrellaSpotLight1").transform.SetPositionAndRotation(GameObject.Find("Player").transform.position, GameObject.Find("Player").transform.rotation);
        }

        if(GameObject.Find("Player").transform.position.y < falloff)
        {
            GameObject.Find("Player").GetComponentInChildren<Camera>().clearFlags = CameraClearFlags.SolidColor;
            SceneManager.LoadScene("SampleScene");
        }

    }
}
