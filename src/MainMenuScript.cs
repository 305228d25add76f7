/*
 * Drives the main menu: it initialises Unity Ads, counts launches to decide when to offer the
 * rating dialog, and opens or closes the rate and exit dialogs, hiding the main buttons while
 * either one is open. The Escape key, which is also the Android back button, opens the exit
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {
    public GameObject rateDialogue;
    public GameObject exitDialogue;
    public GameObject mainbtn;
    void Awake()
    {
       
    }
    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // The launch counter defaults to 1 and is incremented before the check, so if no rating
        // has been saved the dialog appears on the 2nd launch (stored value 3), then on the 5th
        // (6), and so on.
        int RateDialogue = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int CheckRated = PlayerPrefs.GetInt("AlreadyRated");
        RateDialogue = RateDialogue + 1;
        PlayerPrefs.SetInt("ShowRateDialog", RateDialogue);
       
        if (CheckRated == 0 && RateDialogue % 3 == 0)
        {
            mainbtn.SetActive(false);
            ShowRateDialogue();
        }
        
    }
	
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            showExitDialogue();
        }
    }
    public void PlayButtonClicked()
    {
            Application.LoadLevel("Bus Selection");
    }

    public void RateButtonClicked()
    {
        
            // Marks the game as rated, which stops the automatic prompt in Start, then opens the
            // same rate dialog.
            PlayerPrefs.SetInt("AlreadyRated", 1);
            mainbtn.SetActive(false);
            ShowRateDialogue();
       
    }

    public void MoreButtonClicked()
    {
        Application.OpenURL("market://search?q=pub:Sample Studio");
    }

 
    public void showExitDialogue()
    {
       
        mainbtn.SetActive(false);
        exitDialogue.SetActive(true);
    }

    void HideExitDialogue()
    {
        exitDialogue.SetActive(false);
    }

    void ShowRateDialogue()
    {
        rateDialogue.SetActive(true);

    }
    void HideRateDialogue()
    {
        rateDialogue.SetActive(false);
    }

    public void likeItClicked()
    {
        rateDialogue.SetActive(false);
        mainbtn.SetActive(true);
        Application.OpenURL("market://details?id=com.example.robot.transform.extreme.gtracing");
        
    }
    public void LaterButtonClicked()
    {
        mainbtn.SetActive(true);
        rateDialogue.SetActive(false);
    }

    public void yesButtonCliekd()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

    public void noButtonClicked()
    {
        mainbtn.SetActive(true);
        exitDialogue.SetActive(false);
    }
}
