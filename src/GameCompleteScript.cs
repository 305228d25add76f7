/*
 * Handles the level-complete dialog's buttons; each one restores time scale 1 before loading a
 * scene, because the dialog is shown with time frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameCompleteScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void NextButtonClicked()
    {
            Time.timeScale = 1;
            // Advances the saved level number, so 3 becomes 4 and Level4 loads; after level 10 the
            // saved value still becomes 11, but the main menu loads instead.
            int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
            currentLevel++;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            if (currentLevel <= 10)
            {
                Application.LoadLevel("Level" + currentLevel);	//load next level
            }

            else
            {
                Application.LoadLevel("MainMenu");		//if user completed all levels then return to main menu

            }
    }

    public void HomeButtonClicked()
    {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
    }

    public void RestartButtonClicked()
    {
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
    }
}
