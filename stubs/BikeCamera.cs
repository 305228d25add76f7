// Stand-in for the bike camera script of the motorbike asset.
using UnityEngine;

public class BikeCamera : MonoBehaviour
{
}
