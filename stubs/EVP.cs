// Stand-in for the Edy's Vehicle Physics package: the vehicle, its standard input and its camera.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;
        public GameObject Brakelights;
    }

    public class VehicleCameraController : MonoBehaviour
    {
    }
}
