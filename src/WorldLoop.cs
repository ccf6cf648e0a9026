/*
 * Keeps the Player inside a box centered on this object by teleporting them to the opposite face,
 * with rotation kept, once they pass center plus or minus an edge distance on an axis. Axes are
 * checked each frame in the order X, Z, Y, and a later check builds on the position an earlier
 * wrap set. Nothing happens while the Player's EffectsHolder has LoopEndEffectOn set, and the
 * Player is looked up by name on every access.
 */
using UnityEngine;

public class WorldLoop : MonoBehaviour
{
    /// <summary>
    /// Half-extent along X, measured from this object's position; zero turns off X wrapping. With
    /// center x 10 and edge 50, a player at x 61 passes 60 and lands at x -40.
    /// </summary>
    public float worldedgeX;
    public float worldedgeZ;
    public float worldedgeY;
    /// <summary>
    /// When nonzero, this height is forced on a +Z or top-Y wrap; optionalY2 does the same for -Z
    /// and bottom-Y wraps.
    /// </summary>
    public float optionalY;
    public float optionalY2;
    public Vector3 Steve;
    public Quaternion Elmo;
    void Start()
    {
           
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Player").GetComponent<EffectsHolder>().LoopEndEffectOn == false)
        {
            // Steve starts at the player's position, so a wrap changes only the coordinate it wraps.
            Steve = GameObject.Find("Player").transform.position;
            if (worldedgeX != 0)
            {
                if (GameObject.Find("Player").transform.position.x > this.gameObject.transform.position.x + worldedgeX)
                {
                    Elmo = GameObject.Find("Player").transform.rotation;
                    Steve.x = this.gameObject.transform.position.x - worldedgeX;
                    GameObject.Find("Player").transform.SetPositionAndRotation(Steve, Elmo);
                }
                // A player just wrapped by the check above sits exactly at center minus edge,
                // which this strict comparison does not catch, so they are not sent straight back.
                if (GameObject.Find("Player").transform.position.x < this.gameObject.transform.position.x - worldedgeX)
                {
                    Elmo = GameObject.Find("Player").transform.rotation;
                    Steve.x = this.gameObject.transform.position.x + worldedgeX;
                    GameObject.Find("Player").transform.SetPositionAndRotation(Steve, Elmo);
                }
            }
            else if (worldedgeX == 0)
            {
                Steve.x = GameObject.Find("Player").transform.position.x;
            }

            // This reads the position after any X wrap, and Steve already holds that x, so
            // crossing a corner wraps both axes in one frame.
            if (worldedgeZ != 0)
            {
                if (GameObject.Find("Player").transform.position.z > this.gameObject.transform.position.z + worldedgeZ)
                {
                    Elmo = GameObject.Find("Player").transform.rotation;
                    Steve.z = this.gameObject.transform.position.z - worldedgeZ;
                    if (optionalY != 0)
                    {
                        Steve.y = optionalY;
                    }
                    GameObject.Find("Player").transform.SetPositionAndRotation(Steve, Elmo);
                }
                if (GameObject.Find("Player").transform.position.z < this.gameObject.transform.position.z - worldedgeZ)
                {
                    Elmo = GameObject.Find("Player").transform.rotation;
                    Steve.z = this.gameObject.transform.position.z + worldedgeZ;
                    if (optionalY2 != 0)
                    {
                        Steve.y = optionalY2;
                    }
                    GameObject.Find("Player").transform.SetPositionAndRotation(Steve, Elmo);
                }
            }
            if (worldedgeY != 0)
            {
                if (GameObject.Find("Player").transform.position.y > this.gameObject.transform.position.y + worldedgeY)
                {
                    Elmo = GameObject.Find("Player").transform.rotation;
                    // Without optionalY the player lands on the bottom face, at center y minus
                    // worldedgeY.
                    if (optionalY == 0)
                    {
                        Steve.y = this.gameObject.transform.position.y - worldedgeY;
                    }
                    if (optionalY != 0)
                    {
                        Steve.y = optionalY;
                    }
                    GameObject.Find("Player").transform.SetPositionAndRotation(Steve, Elmo);
                }
                if (GameObject.Find("Player").transform.position.y < this.gameObject.transform.position.y - worldedgeY)
                {
                    Elmo = GameObject.Find("Player").transform.rotation;
                    if (optionalY2 == 0)
                    {
                        Steve.y = this.gameObject.transform.position.y + worldedgeY;
                    }
                    if (optionalY2 != 0)
                    {
                        Steve.y = optionalY2;
                    }
                    GameObject.Find("Player").transform.SetPositionAndRotation(Steve, Elmo);
                }
            }
        }
    }
}
