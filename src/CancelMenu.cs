using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pressing X returns to SampleScene from whatever scene holds this component.
/// </summary>
public class CancelMenu : MonoBehaviour
{
    public Scene Charlie;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
