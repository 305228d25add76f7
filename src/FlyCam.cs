/*
 * Moves a camera among four viewpoints around marker transforms, cycling a static index with left
 * and right buttons. The index wraps within 1..4 in both directions. Each frame, Update eases x
 * and z toward an offset from the matching marker, sets the height from an inspector value, and
 * turns the camera to face that marker.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {
    
    public Transform startMarker;
    public Transform endMarker1;
    public Transform endMarker2;
    public Transform endMarker3;
    public float speed;
    private float startTime;
    private float journeyLength;
    public float changeYvalue1;
    public float changeYvalue2;
    private Transform target;
    /// <summary>
    /// Viewpoint index, kept within 1..4 by the button methods; it is static, so every FlyCam
    /// shares one value, and Start resets it to 1.
    /// </summary>
    public static int away; 
    private bool ismove;
  
    void Start()
    {
        away = 1;
       ismove = true;
    }
    public void RightBtnmoveclick()
    {
        // Forward wrap, for example 3 → 4 → 1.
        if (away != 4 )
        {
            away = away + 1;
        }
        else
        {
            away = 1;
        }
    }
    public void LeftBtnmoveclick()
    {
        // Backward wrap: 1 goes to 4.
        if (away != 1)
        {
            away = away - 1;
        }
        else
        {
            away = 4;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Only values 1 to 4 match a branch, and any other value leaves the camera where it is.
        if(away == 1 && away != 4)
        {
            // Mathf.SmoothStep clamps t to 0..1 and blends by 3t²−2t³, so with speed 0.1, x and z
            // close 2.8% of the remaining gap each frame, while y is set directly rather than
            // eased.
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, startMarker.position.x + 4f,  speed), changeYvalue1,Mathf.SmoothStep(transform.position.z, startMarker.position.z + 3f, speed));
            transform.eulerAngles = new Vector3(Mathf.SmoothStep(transform.localRotation.x,startMarker.localRotation.x, speed),changeYvalue1,Mathf.SmoothStep(transform.localRotation.z,startMarker.localRotation.z, speed));
            // LookAt sets the whole rotation, replacing the euler angles from the line above, so
            // the camera ends every frame facing the marker.
            transform.LookAt(startMarker.transform);
        }
        else if(away == 2 && away != 4)
        {
            // Viewpoints 2 and 4 use height changeYvalue2, while viewpoints 1 and 3 use
            // changeYvalue1.
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker1.position.x -3f, speed), changeYvalue2, Mathf.SmoothStep(transform.position.z, endMarker1.position.z + 4.5f, speed));
            transform.eulerAngles = new Vector3(Mathf.SmoothStep(transform.localRotation.x, endMarker1.localRotation.x, speed), changeYvalue1, Mathf.SmoothStep(transform.localRotation.z, endMarker1.localRotation.z, speed));
            transform.LookAt(endMarker1.transform);
        }
        else if(away == 3 && away != 4)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker2.position.x -2f,speed), changeYvalue1, Mathf.SmoothStep(transform.position.z, endMarker2.position.z + 4.5f, speed));
            transform.eulerAngles = new Vector3(Mathf.SmoothStep(transform.localRotation.x, endMarker2.localRotation.x, speed) , changeYvalue1, Mathf.SmoothStep(transform.localRotation.z, endMarker2.localRotation.z, speed));
            transform.LookAt(endMarker2.transform);
        }
        else if(away == 4)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker3.position.x +2, speed), changeYvalue2, Mathf.SmoothStep(transform.position.z, endMarker3.position.z - 5f, speed));
            transform.eulerAngles = new Vector3(Mathf.SmoothStep(transform.localRotation.x, endMarker3.localRotation.x, speed), changeYvalue1, Mathf.SmoothStep(transform.localRotation.z, endMarker3.localRotation.z, speed));
            transform.LookAt(endMarker3.transform);
        }
    }
}
