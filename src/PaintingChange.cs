using UnityEngine;

/// <summary>
/// Picks one of two materials once at start.
/// </summary>
public class PaintingChange : MonoBehaviour
{
    public float randomvar1 = 3f; //pick larger number to have higher chance of showing RandBuffy1
    public float randomTops = 10f;
    public Material RandBuffy1;
    public Material RandBuffy2;
    public GameObject Buffy;
    private float chance;
    // Start is called before the first frame update
    void Start()
    {
        // With the defaults (3 of 10), RandBuffy1 shows about 30% of the time.
        chance = Random.Range(0f, randomTops);
            if(chance < randomvar1)
            {
                Buffy.GetComponent<Renderer>().material = RandBuffy1;
            }
            if(chance >= randomvar1)
            {
                Buffy.GetComponent<Renderer>().material = RandBuffy2;
            }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
