/*
 * Activates the vehicle chosen in saved preferences, exposes it through a static field, and points
 * the EVP standard input at its vehicle controller.
 */
using UnityEngine;

public class MyVehicleManager : MonoBehaviour {
    public GameObject[] Vehicles;
    public static GameObject SelectedVehicle;
    public int defeuldVehicle;
    private void Awake()
    {
        // SelectedBus is stored 1-based, so the value 1 selects Vehicles[0].
        defeuldVehicle = PlayerPrefs.GetInt("SelectedBus");
        defeuldVehicle = defeuldVehicle - 1;
        SelectedVehicle = Vehicles[defeuldVehicle].gameObject;
        SelectedVehicle.SetActive(true);
        FindObjectOfType<EVP.VehicleStandardInput>().target = SelectedVehicle.GetComponent<EVP.VehicleController>();
       
    }
    public void ActiveVehicle()
    {
        Vehicles[defeuldVehicle].SetActive(true);
        SelectedVehicle = Vehicles[defeuldVehicle].gameObject;

    }
}
