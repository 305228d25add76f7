using UnityEngine;

public class offsetscript : MonoBehaviour {
    MeshRenderer anim;
	// Use this for initialization
	void Start () {
        anim = gameObject.GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {


        // The offset is the frame time itself, not a running total, so it stays near zero instead
        // of scrolling steadily.
        anim.materials[0].mainTextureOffset =  new Vector2(Time.deltaTime, Time.deltaTime);

    }
}
