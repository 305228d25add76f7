/*
 * Steers an object by easing its local Euler angles toward input-driven targets and moving it
 * forward each frame at a speed kept between 40 and 50. Targets come from the Vertical and
 * Horizontal axes in the OSX editor and from GamePlayScript's spinners elsewhere. Yaw is an offset
 * from yInitialVal, a heading baseline set on enable and in Start; button handlers set
 * isSpeedButtonPressed and israce.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EVP;


public class MoveCarScript : MonoBehaviour
{
	public Camera MainCamera;
	public float speed;
	float xAngle;
	float yAngle;
	float zAngle;
	Rigidbody rb;
	float curXValue;
	float curYValue;
	float curZValue;
	float targetXValue;
	float targetYValue;
	float targetZValue;
	public float smoothSpeedFactor;
	public bool isSpeedButtonPressed;
	public static float yInitialVal;
	float yAccelerationInitialVal;
	public GameObject AccelerometerDialogue;
	public static bool gameComplate;

    public GamePlayScript gameplayscript;

    public bool israce;
	void OnEnable()
	{
		yInitialVal = 	this.transform.localEulerAngles.y;
			curYValue = 	yInitialVal; 
	
	}

	public void SetAccelerometer()
	{
		// Stores the current accelerometer y as the neutral pitch; Update subtracts it from the
		// pitch input before clamping.
		yAccelerationInitialVal = Input.acceleration.y;
		AccelerometerDialogue.SetActive(false);
	}

	public void setUpValue(float up)
	{
		targetYValue = up;
		print (targetYValue);
	}

	// Use this for initialization
	void Start ()
	{
		MainCamera.fieldOfView = 60; 
		isSpeedButtonPressed = false;
		gameComplate = true;
		targetXValue = 0;
		curXValue = targetXValue;
		yInitialVal = 	this.transform.localEulerAngles.y;
		targetYValue = 0;
		curYValue = yInitialVal; 
		targetZValue = 0;
		curZValue = targetZValue;
		xAngle = 0;
		yAngle = 0;
		zAngle = 0;
	}

    public void RightButtonDown()
    {
        israce = true;
    }

    public void RightButtonUp()
    {
        israce = false;
    }


    public void LeftButtonDown()
    {
    }
    // Update is called once per frame
    void Update ()
    {
		if(Application.platform == RuntimePlatform.OSXEditor)
		{
			// Pitch input is clamped to ±0.5 and scaled to ±35 degrees: an axis of 0.25 with a
			// zero baseline gives 0.25 / 0.5 * 35 = 17.5.
			targetXValue = Mathf.Clamp (Input.GetAxis("Vertical") - yAccelerationInitialVal,-0.5f,0.5f)/0.5f * 35;
			targetYValue = Mathf.Clamp (Input.GetAxis("Horizontal"),-1.5f,1.5f)/1.5f * 45 + yInitialVal;
                targetZValue = Mathf.Clamp(Input.GetAxis("Horizontal"), -1.5f, 1.5f) / 1.5f * -45;
        }
        else
        {
			targetXValue = Mathf.Clamp(gameplayscript.downSpinner - yAccelerationInitialVal,-0.5f,0.5f)/0.5f * 35;
			targetYValue = Mathf.Clamp(gameplayscript.steerSpinner,-1.5f,1.5f)/1.5f * 35 + yInitialVal;
			targetZValue = Mathf.Clamp(gameplayscript.steerSpinner,-1.5f,1.5f)/1.5f * -35;
       }
        // While a control is held, yaw is pinned to the current heading and yInitialVal is rebased
        // to it, so later yaw targets are measured from wherever the object points on release.
        if(GamePlayScript.isControlPressed)
		{
			// Each axis eases with SmoothStep at t = deltaTime * smoothSpeedFactor; t = 0.1 covers
			// about 2.8% of the remaining gap.
			curXValue = Mathf.SmoothStep (curXValue, targetXValue, Time.deltaTime * smoothSpeedFactor);
			curYValue = Mathf.SmoothStep (curYValue, targetYValue, Time.deltaTime * smoothSpeedFactor);
			curZValue = Mathf.SmoothStep (curZValue, targetZValue, Time.deltaTime * smoothSpeedFactor);
			curYValue = 	this.transform.localEulerAngles.y;
			yInitialVal = 	this.transform.localEulerAngles.y;
			yAngle = 		this.transform.localEulerAngles.y;
		}
		if(!GamePlayScript.isControlPressed)
		{
			curXValue = Mathf.SmoothStep (curXValue, targetXValue, Time.deltaTime * smoothSpeedFactor);
			curYValue = Mathf.SmoothStep (curYValue, targetYValue, Time.deltaTime * smoothSpeedFactor);
			curZValue = Mathf.SmoothStep (curZValue, targetZValue, Time.deltaTime * smoothSpeedFactor);
		}
		xAngle = curXValue;
		yAngle = curYValue;
		zAngle = curZValue;
		this.transform.localEulerAngles = new Vector3 (xAngle, yAngle, zAngle);

        transform.Translate(Vector3.forward * Time.deltaTime * speed);
		// Speed changes by 5 per second and is held between 40 and 50, so a full ramp takes two
		// seconds.
		if(isSpeedButtonPressed)
		{
            speed = Mathf.Clamp(speed + Time.deltaTime * 5 , 40f , 50);
      }
        else
        {
            speed =  Mathf.Clamp(speed - Time.deltaTime * 5 ,40f,50);

        }
   }

	public void SpeedUpCar()
	{
		isSpeedButtonPressed = true;
	}

	public void SpeedDownCar()
	{
		isSpeedButtonPressed = false;
	}
}
