/*
 * Shows and hides the objective dialog; its OK button starts play by revealing the controls,
 * setting the shared started flag that the level timer waits on, and restoring normal time.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {
    AudioSource sound;

    // Use this for initialization
    void Start()
    {
       
    }

    public void ShowObjectiveDialog()
    {
        gameObject.SetActive(true);
    }

    public void HideObjectiveDialog()
    {
        gameObject.SetActive(false);
    }

    public void OkButtonClicked()
    {
        FindObjectOfType<GamePlayScript>().ShowGameButtons();
        GamePlayScript.isGameStarted = true;
        Time.timeScale = 1;
        HideObjectiveDialog();
    }
}
