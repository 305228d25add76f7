using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelectionScript : MonoBehaviour {
	public GameObject[] locks;
    public GameObject Pleasewait;
    public GameObject Loading;
	private int currentLevel;
	// Use this for initialization
   
	void Start ()
	{
        Pleasewait.SetActive(false);
		Time.timeScale = 1f;

		// totalLevels is the count of unlocked levels, default 1, and passes the length of locks once
		// the last level is finished. The first loop assumes locks holds at least 8 entries.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels",1);	//set locks on each level
 
		for (int i = 0; i < 8; i++) { //first put all the locks on
			locks [i].SetActive (true);
		}

		for (int i = 0; i < totalLevels && i < locks.Length; i++) { //if say user has open only 4 levels so far then load the ones unlocked 
			locks [i].SetActive (false);
		}
		
	}
	
	/// <summary>
	/// Buttons pass a zero-based index, so index 0 stores and loads Level1.
	/// </summary>
	public void LevelButtonClicked(int level)
	{
        PlayerPrefs.SetInt("CurrentLevel", level + 1);
       currentLevel = level + 1;
        Pleasewait.SetActive(true);
        // Sequence: show please-wait, then after 0.7 s show an ad, then 0.3 s later show loading,
        // then 0.1 s later load the scene.
        Invoke("LoadAd", 0.7f);
	}

	public void BackButtonClicked()
	{
		Application.LoadLevel ("Bus Selection");
	}
    void LoadAd()
    {
        Invoke("showLoading", 0.3f);
        FindObjectOfType<AdsCalling>().ShowInterstialAd();
    }
    void showLoading()
    {
      
        
           Pleasewait.SetActive(false);
      
            Loading.GetComponent<Image>().enabled = true;
            Invoke("LoadLevel", .1f);
        
    }

    void LoadLevel()
    {
       
            Application.LoadLevel("Level" + (currentLevel));

         
    }

}
