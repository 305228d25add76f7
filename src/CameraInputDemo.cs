using System; 
using UnityEngine;
using SWS;

/// <summary>
/// This class is needed to demonstrate basic example.
/// </summary>

public class CameraInputDemo : MonoBehaviour
{
    splineMove myMove;
    public string infoText = "Welcome to this customized input example";

    void Start()
    {
        myMove = this.gameObject.GetComponent<splineMove>();
        // Creates the tween and holds it at the start until the up arrow resumes it.
        myMove.StartMove();	// start Move, but pause it
        myMove.Pause();
    }

    void Update()
    {
        if (myMove.tween != null && myMove.tween.isPaused)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow)) // resume Move when user hits the up arrow key
            {
                myMove.Resume();
            }
        }
    }

    void OnGUI()
    {
        // The box is drawn only while the tween is missing or paused.
        if (myMove.tween != null && !myMove.tween.isPaused) return;
        // example gui
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), String.Empty);
        Rect rp = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(rp, infoText);
    }

    /// <summary>
    /// The new text appears the next time the box is drawn.
    /// </summary>
    public void ShowInformation(string text)
    {
        infoText = text;

    }
}
