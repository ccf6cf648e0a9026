using UnityEngine;

/// <summary>
/// Spins Larry about its local forward axis by speed degrees per frame, so the rate depends on
/// frame rate.
/// </summary>
public class NexusCircleTurn1 : MonoBehaviour
{
    public GameObject Larry;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Larry.transform.Rotate(Vector3.forward, speed);
    }
}
