using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// beenInNexus is set from MouseLook when the player uses the bed. The Nexus check in Start has no
/// effect.
/// </summary>
public class GetAreasVisited : MonoBehaviour
{
    public bool beenInNexus = false;
    // Start is called before the first frame update
    void Start()
    {
        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Nexus"))
        {
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
