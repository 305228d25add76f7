/*
 * Lets an object fall by making its rigidbody non-kinematic when a Player-tagged object collides
 * with it.
 */
using UnityEngine;

public class fallLampScript : MonoBehaviour
{
    private void OnCollisionEnter(Collision other)
    {
        if ( other.gameObject.tag == "Player")
        { 
            GetComponent<Rigidbody>().isKinematic = false;
        }

    }
}
