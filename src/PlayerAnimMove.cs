/*
 * While a Vertical or Horizontal button is held, sets the Animator bool PlayerWalkingMaybe on
 * Larry; otherwise it clears the bool and stops Larry's Animation component.
 */
using UnityEngine;

public class PlayerAnimMove : MonoBehaviour
{
    public GameObject Larry;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButton("Vertical") || Input.GetButton("Horizontal"))
        {
            Larry.GetComponent<Animator>().SetBool("PlayerWalkingMaybe", true);
        }
        else
        {
            Larry.GetComponent<Animator>().SetBool("PlayerWalkingMaybe", false);
            Larry.GetComponent<Animation>().Stop();
        }
    }
}
