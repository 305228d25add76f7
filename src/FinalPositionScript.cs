/*
 * Disables the MoveCarScript on every object in Bikes once STOPBIKES is called.
 */
using UnityEngine;

public class FinalPositionScript : MonoBehaviour
{
    public GameObject[] Bikes;

    public void STOPBIKES()
    {
        foreach (GameObject bike in Bikes)
        {
            bike.GetComponent<MoveCarScript>().enabled = false;
        }
    }
}
