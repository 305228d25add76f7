/*
 * Runs the pause dialog and the choice of steering controls. The static isGamePaused flag, which
 * the level timer checks, is set on pause and cleared before every resume or scene load. Each of
 * those also restores time scale 1 so that the next scene does not start frozen. The three control
 * options save a mode to SteeringControls (1 for buttons, 2 for steering, 3 for tilt) and show
 * only that mode's controls and check mark.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EVP;
using UnityEngine.Advertisements;
public class PauseMenuScript : MonoBehaviour {
    public static bool isGamePaused;
    public GameObject buttonschecked;
    public GameObject Tiltchecked;
    public GameObject steeringchecked;
    public GameObject steering;
    public GameObject LeftButton;
    public GameObject RightButton;
    int busNo;
    public GameObject tiltControl, BtnControl;
	// Use this for initialization
	void Start ()
    {
        // Defaults to 1 when no vehicle has been saved.
        busNo = PlayerPrefs.GetInt("SelectedBus", 1);
        isGamePaused = false;
    }

    public void ShowPauseDailog()
    {
        gameObject.SetActive(true);
        // Showing the dialog freezes time, and hiding it restores time scale 1.
        Time.timeScale = 0;
    }

    public void HidePauseDialog()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void PauseButtonClicked()
    {
        isGamePaused = true;
        ShowPauseDailog();
    }

    public void ResumeButtonClicked()
    {
            Time.timeScale = 1;
            isGamePaused = false;
            HidePauseDialog();
    }

    public void RestartButtonClicked()
    {
        isGamePaused = false;
            Time.timeScale = 1;
            // Reloads the current scene by its build index.
            Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {
        isGamePaused = false;
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }

    public void ButtonsOptionClicked()
    {
        // The saved mode persists across scenes, and each option sets all six objects explicitly,
        // so switching from any mode leaves none of the other modes' controls visible.
        PlayerPrefs.SetInt("SteeringControls", 1);

        buttonschecked.SetActive(true);
        Tiltchecked.SetActive(false);
        BtnControl.SetActive(true);
        tiltControl.SetActive(false);
        steeringchecked.SetActive(false);
        steering.SetActive(false);
    }

    public void TiltOptionClicked()
    {
        PlayerPrefs.SetInt("SteeringControls", 3);

        buttonschecked.SetActive(false);
        Tiltchecked.SetActive(true);
        BtnControl.SetActive(false);
        tiltControl.SetActive(true);
        steeringchecked.SetActive(false);
        steering.SetActive(false);

    }
    public void SteeringOptionClicked()
    {
        PlayerPrefs.SetInt("SteeringControls", 2);

        buttonschecked.SetActive(false);
        Tiltchecked.SetActive(false);
        steeringchecked.SetActive(true);
        steering.SetActive(true);
        BtnControl.SetActive(false);
        tiltControl.SetActive(false);

    }
}
