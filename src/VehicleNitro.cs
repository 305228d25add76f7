/*
 * Boosts a rigidbody while the static NitroClicked flag is set and widens the given camera's field
 * of view during the boost. Button handlers and Nitro-tagged triggers set the flag; leaving such a
 * trigger clears it five seconds later. Because the flag is static, every instance shares it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class VehicleNitro : MonoBehaviour
{

    public enum Mode
    {
        Acceleration,
        Impulse
    }

    public  Mode mode;
    public float startLook, EndLook,value = 10, maxVelocity = 50;

    public static bool NitroClicked;

    public Camera MainCamera;
    bool isnitrofinish;
    GameObject Car1AfterBurner1, Car1AfterBurner2, Nitrobutton1;
    Rigidbody m_rigidbody;
    bool isNitro,isambient;

    // Use this for initialization
    void Awake()
    {
         // GameObject.Find returns only active objects, so both afterburners must be active at
         // Awake.
         Car1AfterBurner1 = GameObject.Find("Nitroburner1");
        Car1AfterBurner2 = GameObject.Find("Nitroburner2");
    }
    void Start ()
    {
        isnitrofinish = true;
        NitroClicked = false;
    }

    void OnEnable()
    {
        m_rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (mode == Mode.Acceleration)
        {
            if (NitroClicked)
            {                
                // In Acceleration mode each physics step adds value as a velocity change until the
                // speed reaches maxVelocity: with value 10, a forward speed of 20 becomes 30, 40,
                // then 50 and stops.
                if (m_rigidbody.velocity.magnitude < maxVelocity)
                {
                    isNitro = true;
                    m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.VelocityChange);

                    // Field of view grows 40 degrees per second and is capped at EndLook.
                    if(MainCamera.fieldOfView < EndLook)
                    {
                        MainCamera.fieldOfView += 40 * Time.deltaTime;
                    }

                    if (MainCamera.fieldOfView > EndLook)
                    {
                        MainCamera.fieldOfView = EndLook;
                    }
                    Car1AfterBurner1.SetActive(true);
                    Car1AfterBurner2.SetActive(true);

                }
            }
            if (NitroClicked == false)
            {
                isNitro = false;
            }
        }
        // Without nitro, field of view falls 60 degrees per second and is floored at startLook.
        if(MainCamera.fieldOfView > startLook && !isNitro)
        {
            MainCamera.fieldOfView -= 60 * Time.deltaTime;
        }
        if (MainCamera.fieldOfView < startLook && !isNitro)
        {
            MainCamera.fieldOfView = startLook;
        }
    }


    public void NitroButtonClickedDown1()
    {
        NitroClicked = true;
        Car1AfterBurner1.SetActive(true);
        Car1AfterBurner2.SetActive(true);
    }

    public void NitroButtonClickedUp1()
    {
        NitroClicked = false;
        Car1AfterBurner1.SetActive(false);
        Car1AfterBurner2.SetActive(false);
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Nitro"))
        {
            print("nitro");
            NitroClicked = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("Nitro"))
        {
            // After five seconds ambientintensity calls NitroButtonClickedUp1, clearing the flag
            // and hiding both afterburners.
            Invoke("ambientintensity", 5);
        }
    }

    public void ambientintensity()
    {
        NitroButtonClickedUp1();
        print("nitro" + NitroClicked);
    }
}
