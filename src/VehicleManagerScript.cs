/*
 * At Awake, activates only the car picked by the stored SelectedBus value (1-based, default 1) and
 * deactivates the rest.
 */
using UnityEngine;

public class VehicleManagerScript : MonoBehaviour {

    public GameObject[] car;


	void Awake () {

        int selectedBus = PlayerPrefs.GetInt("SelectedBus", 1);

        foreach (GameObject gm in car)
        {
            gm.gameObject.SetActive(false);
            car[selectedBus -1].SetActive(true);
        }
    }
}
