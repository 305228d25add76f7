/*
 * Drives two light objects from two public flags each frame: isbreak switches both on, isRace
 * switches both off, and isRace wins when both are set.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
using UnityEngine.SceneManagement;

public class LightsHandler : MonoBehaviour
{
    public GameObject rightLight,leftLight;
    public bool isbreak,isRace;
    void Start()
    {
        isbreak = false;
        isRace = false;
    }

	void Update ()
    {
        if (isbreak)
        {
            leftLight.SetActive(true);
            rightLight.SetActive(true);
        }
        if (isRace)
        {
            leftLight.SetActive(false);
            rightLight.SetActive(false);
        }
	}
}
