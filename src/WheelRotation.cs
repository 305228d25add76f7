using UnityEngine;
using UnityEngine.UI;
using EVP;
using UnityEngine.SceneManagement;
public class WheelRotation : MonoBehaviour
{
    public Transform wheel;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the assigned wheel's local rotation every frame; wheel must be assigned.
        transform.localRotation = wheel.localRotation;
    }
}
