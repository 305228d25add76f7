/*
 * Holds one static vehicle number, 1 at start; being static, it outlives each scene load.
 */
using UnityEngine;

public class CurrentBusScript : MonoBehaviour
{
    public static int currentVehicle = 1;
}
