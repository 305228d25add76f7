/*
 * Eases this object toward whichever target transform is current, and lets button handlers switch
 * that target among three preset transforms.
 */
using UnityEngine;

public class FLYING : MonoBehaviour {
    public Transform currentpos, mainscene, secondposition , thirdPos,  Homepos;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Moving 20% of the remaining gap each frame gives an ease-out whose speed depends on
        // frame rate, and the local position is blended toward the target's world position.
        transform.localPosition = Vector3.Lerp(transform.localPosition, currentpos.position, 0.2f);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, currentpos.rotation, 0.2f);
    }
    public void move_1()
    {
        currentpos = mainscene;
    }
    public void move_2()
    {
       
        currentpos = secondposition;
    }
    public void move_3()
    {

        currentpos = thirdPos;
    }
}
