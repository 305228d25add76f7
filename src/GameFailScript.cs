/*
 * Handles the fail dialog's buttons, setting time scale back to 1 first because the dialog appears
 * with the game frozen, then reloading the level or loading the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameFailScript : MonoBehaviour {

	public void RestartButtonClicked () {
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
    }
}
