// Stand-in for the minimap asset's component that marks an object on the map.
using UnityEngine;

public class makeMapObject : MonoBehaviour
{
}
