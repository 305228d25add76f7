using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EVP;
public class RotateWheel : MonoBehaviour
{

    public Transform wheel;
    Vector3 rot,rotx;
    int a;
    // Start is called before the first frame update
    void Start()
    {
    }

	/// <summary>
	/// Copies the wheel's local rotation every frame so this object mirrors it; wheel must be
	/// assigned.
	/// </summary>
	void Update ()
    {
      transform.localRotation = wheel.localRotation;
    }
}
