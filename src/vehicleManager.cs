/*
 * At Awake, activates the car picked by the stored SelectedBus value (1-based, default 1),
 * publishes its zero-based index in selectedCar, and points the VehicleStandardInput on this
 * object at the VehicleController and BrakeLight under that car's first child.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
using UnityEngine.SceneManagement;
public class vehicleManager : MonoBehaviour {
	public GameObject[] Cars;
	public GameObject playerCar;
	int car;
    public GameObject brakelight;
	public static int selectedCar;
	void Awake()
	{
		car = PlayerPrefs.GetInt ("SelectedBus",1);
		selectedCar = car - 1;

		Cars [selectedCar].SetActive (true);
		playerCar = Cars [selectedCar].gameObject;
        GetComponent<VehicleStandardInput> ().target = playerCar.gameObject.transform.GetChild(0).GetComponent<VehicleController>();
        brakelight = playerCar.transform.GetChild (0).transform.Find ("BrakeLight").gameObject;
           GetComponent<VehicleStandardInput> ().Brakelights = playerCar.transform.GetChild (0).transform.Find ("BrakeLight").gameObject;
	}
	// Use this for initialization
	void Start () {
	}
}
