/*
 * A component whose only method is an empty Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeDirection : MonoBehaviour {
	void Start () {
		
	}


}
