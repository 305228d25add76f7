using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using EVP;

/// <summary>
/// Sits on trigger objects and acts by its own tag: "Camera" swaps cameras, "Ground" stops the
/// player, and "Car", "Plane" and "Bike" hand the player over to that vehicle.
/// </summary>
public class ReplaceVehicleControlsScript : MonoBehaviour {

	GameObject Car;
	GameObject Plan;
	GameObject Bike;
	public Camera MainCamera;

	MonoBehaviour[] scripts;
	public GameObject[] Controls;
	public Image[] Player;

	void Start () {
		scripts = Camera.main.GetComponents<MonoBehaviour>();

		// find the car, plane and bike of the selected vehicle
		Car = FindObjectOfType<vehicleManager> ().Cars [vehicleManager.selectedCar].gameObject.transform.GetChild (0).gameObject;
		Plan = FindObjectOfType<vehicleManager> ().Cars [vehicleManager.selectedCar].gameObject.transform.GetChild (1).gameObject;
		Bike = FindObjectOfType<vehicleManager> ().Cars [vehicleManager.selectedCar].gameObject.transform.GetChild (2).gameObject;

		// Gives the follow camera a target before any vehicle is taken.
		FindObjectOfType<SmoothFollow> ().target = Plan.transform.GetChild (0);

	}

	void OnTriggerEnter(Collider other){
		//Activate Camera
		if (other.gameObject.tag == "Player" && gameObject.tag == "Camera") {
			// This trigger's first child holds the camera used while inside it; exit swaps back.
			MainCamera.gameObject.SetActive (false);
			transform.GetChild (0).gameObject.SetActive (true);
		}
		if (other.gameObject.GetComponent<Collider> ().tag == "Player" && gameObject.tag == "Ground") {
			other.gameObject.GetComponent<MoveCarScript> ().enabled = false;
			print ("tester");
			gameObject.SetActive (false);
		}
			
	}

	void OnTriggerExit(Collider other){
		//DeActivate Camera
		if (other.gameObject.tag == "Player" && gameObject.tag == "Camera") {
			transform.GetChild (0).gameObject.SetActive (false);
			MainCamera.gameObject.SetActive (true);
			// The trigger switches itself off after exit, so it fires only once unless
			// reactivated.
			gameObject.SetActive (false);
		}

		//Do if player Touches "Car"
		if (other.gameObject.tag == "Player" && gameObject.tag == "Car") {

			Destroy (GetComponent<makeMapObject>());

			// Hiding the player keeps its transform readable, so the vehicle below still spawns at
			// its pose.
			other.gameObject.SetActive (false);

			// place the car where the player was
			Car.transform.position = other.transform.position;
			Car.transform.rotation = other.transform.rotation;
			Car.SetActive (true);

			Car.transform.GetChild (2).gameObject.SetActive (true);
			Car.transform.GetChild (9).gameObject.SetActive (true);

			// switch off the camera scripts and switch on the car camera
			foreach (MonoBehaviour script in MainCamera.GetComponents<MonoBehaviour>()) {
				script.enabled = false;
				// Re-enabling inside the loop leaves this camera script on whatever the component
				// order, since every pass turns it back on.
				MainCamera.GetComponent<VehicleCameraController> ().enabled = true;
			}
			// show only the car controls
			foreach (GameObject control in Controls) {
				control.SetActive (false);
				// Controls and Player are indexed 0 car, 1 plane, 2 bike; both arrays need all
				// three entries.
				Controls [0].gameObject.SetActive (true);
			}
			foreach (Image image in Player) {
				image.enabled = false;
				Player[0].enabled = true;
			}
			Car.GetComponent<MoveCarScript> ().enabled = true;
			// Switches off the grandparent, so this pickup and its siblings cannot be entered
			// again.
			gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive (false);
		}

		//Do if player Touches "Plan"
		if (other.gameObject.tag == "Player" && gameObject.tag == "Plane") {

			Destroy (GetComponent<makeMapObject>());

			// Same hand-over as the car, with index 1 and the SmoothFollow camera.
			other.gameObject.SetActive (false);
			// place the plane where the player was
			Plan.transform.position = other.transform.position;
			Plan.transform.rotation = other.transform.rotation;
			Plan.SetActive (true);

			//switch off the camera scripts and switch on the plane camera
			foreach (MonoBehaviour script in MainCamera.GetComponents<MonoBehaviour>()) {
				script.enabled = false;
				MainCamera.GetComponent<SmoothFollow> ().enabled = true;
			}
			// show only the plane controls
			foreach (GameObject control in Controls) {
				control.SetActive (false);
				Controls [1].gameObject.SetActive (true);
			}
			foreach (Image image in Player) {
				image.enabled = false;
				Player[1].enabled = true;
			}
			Plan.GetComponent<MoveCarScript> ().enabled = true;
			gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive (false);
		}


		//Do if player Touches "Bike"
		if (other.gameObject.tag == "Player" && gameObject.tag == "Bike") {

			Destroy (GetComponent<makeMapObject>());

			// Same hand-over as the car, with index 2 and the BikeCamera.
			other.gameObject.SetActive (false);
			// place the bike where the player was
			Bike.transform.position = other.transform.position;
			Bike.transform.rotation = other.transform.rotation;
			Bike.SetActive (true);

			//switch off the camera scripts and switch on the bike camera
			foreach (MonoBehaviour script in MainCamera.GetComponents<MonoBehaviour>()) {
				script.enabled = false;
				MainCamera.GetComponent<BikeCamera> ().enabled = true;
			}
			// show only the bike controls
			foreach (GameObject control in Controls) {
				control.SetActive (false);
				Controls [2].gameObject.SetActive (true);
			}
			foreach (Image image in Player) {
				image.enabled = false;
				Player[2].enabled = true;
			}
			Bike.GetComponent<MoveCarScript> ().enabled = true;
			gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive (false);
		}

	}
}
