/*
 * Moves a camera among six viewpoints around marker transforms, cycling a static index with left
 * and right buttons. The index wraps within 1..6 in both directions. Each frame, Update eases x
 * and z toward an offset from the matching marker, sets a fixed height, turns the camera to face
 * the marker and logs the index.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {

    public Transform startMarker;
    public Transform endMarker1;
    public Transform endMarker2;
    public Transform endMarker3;
    public Transform endMarker4;
    public Transform endMarker5;
    public float speed;
    private float startTime;
    private float journeyLength;
    private Transform target;
    /// <summary>
    /// Shared by every MoveCamera and reset to 1 in Start; the button methods keep it within 1..6.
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
        // Forward wrap, for example 5 → 6 → 1.
        if (away != 6 )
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
        // Backward wrap: 1 goes to 6.
        if (away != 1)
        {
            away = away - 1;
        }
        else
        {
            away = 6;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Values outside 1..6 match no branch, so the camera stays still.
        if(away == 1 && away != 6)
        {
            // Height is fixed at 4 for this viewpoint and 3 for the others; SmoothStep clamps
            // speed to 0..1, so x and z approach the offset point gradually instead of reaching it
            // in one step.
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, startMarker.position.x + 5, speed), 4, Mathf.SmoothStep(transform.position.z, startMarker.position.z + 9, speed));
            // LookAt replaces the whole rotation after each move.
            transform.LookAt(startMarker);
            print(away);
        }
        else if(away == 2 && away != 6)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker1.position.x + 13 , speed), 3, Mathf.SmoothStep(transform.position.z, endMarker1.position.z + 5, speed));
            transform.LookAt(endMarker1.transform);
            print(away);
        }
        else if(away == 3 && away != 6)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker2.position.x -2, speed), 3, Mathf.SmoothStep(transform.position.z, endMarker2.position.z - 12, speed));
            transform.LookAt(endMarker2.transform);
            print(away);
        }
        else if(away == 4 && away != 6)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker3.position.x +8.5f, speed), 3, Mathf.SmoothStep(transform.position.z, endMarker3.position.z - 3, speed));
            transform.LookAt(endMarker3.transform);
            print(away);
        }
        else if (away == 5 && away != 6)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker4.position.x + 7, speed), 3, Mathf.SmoothStep(transform.position.z, endMarker4.position.z - 7, speed));
            transform.LookAt(endMarker4.transform);
            print(away);
        }
        else if (away == 6)
        {
            transform.position = new Vector3(Mathf.SmoothStep(transform.position.x, endMarker5.position.x -10, speed), 3, Mathf.SmoothStep(transform.position.z, endMarker5.position.z + 4, speed));
            transform.LookAt(endMarker5.transform);
            print(away);
        }
    }
}
