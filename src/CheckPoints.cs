/*
 * Deactivates its own object the first time a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		 
		if (other.gameObject.tag == "Player") {
			gameObject.SetActive(false);
		}
	}

}
