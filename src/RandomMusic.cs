using UnityEngine;

/// <summary>
/// Picks one of three tracks once at start, using the range 0 to randomTops.
/// </summary>
public class RandomMusic : MonoBehaviour
{
    public float randomvar1 = 2f; //pick larger number to have higher chance of playing music1
    public float randomvar2 = 9.9f; // pick number near randomTops to have lower chance of playing music3
    public float randomTops = 10f;
    public AudioSource music1;
    public AudioSource music2;
    public AudioSource music3;
    public float chance;
    
    // Start is called before the first frame update
    void Start()
    {
        chance = Random.Range(0f, randomTops);
        // With the defaults, music1 plays for chance below 2 (20%), music2 for 2 up to 9.9 (79%),
        // and music3 above that (1%).
        if (chance < randomvar1)
        {
            music1.Play();
            music1.loop = false;
            music1.pitch = 0.8f;
            music1.volume = 1f;
        }
        if(chance >= randomvar1 && chance <randomvar2)
        {
            music2.Play();
            music2.loop = true;
            music2.pitch = 0.4f;
            music2.volume = 0.8f;
        }
        if(chance >= randomvar2)
        {
            music3.Play();
            music3.loop = true;
            music3.pitch = 1f;
            music3.volume = 0.4f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
