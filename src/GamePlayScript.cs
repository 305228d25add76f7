/*
 * Runs a level: it counts down the time limit, turns the selected vehicle's child object from
 * button input, and drives the end-of-level sequences. Button handlers set static flags that
 * Update and other scripts read. ShowGameOver and ShowGameComplete both hide the controls and play
 * a sound, then chain Invoke calls: a wait image after 1 s, an interstitial ad after 2 s more, and
 * after 0.7 s more the dialog, which freezes time. Start resets the shared static state so that
 * values left by a previous level do not carry over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePlayScript : MonoBehaviour
{
    GameObject targetParent;
    public static int healthCount;
    public Text timetext;
    /// <summary>
    /// Level time limit in seconds; Start copies it into currentTime, which counts down only while
    /// the game is started and not paused.
    /// </summary>
    public float totalTime;
    public static int count = 0;
    private float currentTime;
    public static bool isGameStarted;
    public static bool isLeft;
    public static bool isRight;
    public static bool isUp;
    public static bool isControlPressed;
    public static bool planeStatus;
    bool isGameComplete;
    public GameObject[] GameButtons;
    public GameObject soundon;
    public GameObject soundoff;
   
    float car_speed;
    public GameObject Car;
    bool activePlane, accelStatus;
    public GameObject carControls, PlaneControls;
    public GameObject GameCompleteDialog, GameFailDialogue, ObjectiveDialogue, PauseDialogue, AccelerometerDialogue, Watchvideodialog;
    public GameObject waitImg;
   MoveCarScript carMoveObj;
    GameObject wings;
    Rigidbody car_RigidBody;    
    public float downSpinner;
    public float steerSpinner;
    public GameObject PlaneButton;
    int currentBus;
    public GameObject[] com;
    GameObject backLights;
    int currentlevel;

    public void LeftButtonDown()
    {
        // isControlPressed is a single flag, so releasing either side clears it even while the
        // other side is still held.
        isControlPressed = true;
        isLeft = true;
    }
    public void LeftButtonUp()
    {
        isControlPressed = false;
        isLeft = false;
    }
    public void RightButtonDown()
    {
        isControlPressed = true;
        isRight = true;
    }

    public void VerticalMovement(float accel)
    {
        downSpinner = accel;
    }
    public void HorizontalMovement(float steer)
    {
        steerSpinner = steer;
        print("SteerUp: " + steerSpinner);
    }

    public void RightButtonUp()
    {
        isControlPressed = false;
        isRight = false;
    }
    private void Awake()
    {
      int currentBus = PlayerPrefs.GetInt("SelectedBus");
        // SelectedBus is stored 1-based, so subtracting one gives the index into vehicleManager's
        // Cars; the object that gets steered is the second child of that car.
        Car = FindObjectOfType<vehicleManager>().Cars[currentBus-1].gameObject.transform.GetChild(1).gameObject;
        print("Plane: " + Car );
    }
    void Start()
    {
        currentBus = PlayerPrefs.GetInt("SelectedBus");
        // Converts the saved 1-based number to a zero-based index.
        currentBus = currentBus - 1;
        count = 0;
        GameConstant.counter = 0;
        // The timer starts full at totalTime.
        currentTime = totalTime;
        isControlPressed = false;
        isGameComplete = false;
        isGameStarted = false;
        activePlane = true;
        planeStatus = false;
        accelStatus = true;
        isRight = false;
        isLeft = false;
        isUp = false;
    }
    void SlowMotionComplete ()
    {
        HideGameButtons();

        // Runs at half speed before the complete screen; Invoke delays count scaled time, so the
        // 1.5 s wait lasts about 3 real seconds.
        Time.timeScale = .5f;

        Invoke("ShowCompleteFun", 1.5f);
    }
    public void BrakeButtonPress()
    {
        // Finds BackLights by name on each press and keeps it for BrakeButtonUp, which reuses it
        // without a lookup, so a press must come before a release.
        backLights = GameObject.Find("BackLights");
        backLights.transform.GetChild(0).gameObject.SetActive(true);
        backLights.transform.GetChild(1).gameObject.SetActive(true);
    }
    public void BrakeButtonUp()
    {
        backLights.transform.GetChild(0).gameObject.SetActive(false);
        backLights.transform.GetChild(1).gameObject.SetActive(false);
    }
    void Update()
    {
        // Counts down only while started and unpaused; the game-over branch checks isGameComplete
        // so it fires once, because ShowGameOver sets that flag.
        if (isGameStarted && currentTime > 0 && PauseMenuScript.isGamePaused == false)
        {
            // Time.deltaTime is scaled, so the timer also stops whenever time scale is 0.
            currentTime -= Time.deltaTime;
            timetext.text = ToMinuteSeconds(currentTime);
        }
        else if (isGameStarted && !isGameComplete && currentTime <= 0 && PauseMenuScript.isGamePaused == false)

        {
            ShowGameOver();

        }

        if (isLeft)
        {
            // Turns the object 30 degrees per second about its local y axis while held; if both
            // flags are set, the two turns cancel out.
            Car.transform.localEulerAngles = new Vector3(
            Car.transform.localEulerAngles.x,
            Car.transform.localEulerAngles.y - (Time.deltaTime * 30),
            Car.transform.localEulerAngles.z);
        }
        if (isRight)
        {
            Car.transform.localEulerAngles = new Vector3(
                Car.transform.localEulerAngles.x,
                Car.transform.localEulerAngles.y + (Time.deltaTime * 30),
                Car.transform.localEulerAngles.z);

            print("inPlane");
        }
    }


        /// <summary>
        /// Formats seconds as minutes and zero-padded seconds, dropping the fraction: 75.9 gives "1
        /// : 15" and 62 gives "1 : 02".
        /// </summary>
        string ToMinuteSeconds(float time)
    {
        int minutes = (int)time / 60;
        int seconds = (int)time % 60;
        if (seconds < 10)
        {
            return minutes + " : 0" + seconds;
        }
        else
        {
            return minutes + " : " + seconds;
        }
    }

    public void ShowGameOver()
    {
        // Looks up FailImage, LevelCompleteSound and gp by name, so those objects must exist in
        // every level scene.
        GameObject.Find("FailImage").GetComponent<Image>().enabled = true;
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        GameObject.Find("gp").GetComponent<AudioSource>().Stop();
        // Setting this flag stops Update from calling this method again once time has run out.
        isGameComplete = true;
        HideGameButtons();     
        Invoke("Wait_Img_Fun", 1);
    }
    void Wait_Img_Fun()
    {
        waitImg.SetActive(true);
        Invoke("ShowAdGameOver", 2);
    }
    void ShowAdGameOver()
    {
        GameObject.Find("FailImage").GetComponent<Image>().enabled = false;
        Invoke("GameOVER_Dialouge", 0.7f);
        FindObjectOfType<AdsCalling>().ShowInterstialAd();
    }
    void GameOVER_Dialouge()
    {
        waitImg.SetActive(false);
        GameFailDialogue.SetActive(true);
        // Freezing time also halts the countdown and any pending Invoke timers until a dialog
        // button restores time scale 1.
        Time.timeScale = 0;
    }
    public void ShowGameComplete()
    {
        GameObject.Find("CompleteImage").GetComponent<Image>().enabled = true;
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        GameObject.Find("gp").GetComponent<AudioSource>().Stop();
        // totalLevels counts unlocked levels, so finishing the highest unlocked one unlocks the
        // next: beating level 3 with totalLevels 3 stores 4, while replaying level 2 changes
        // nothing.
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        if(currentLevel == totalLevels)
        {
            totalLevels = totalLevels + 1;
            PlayerPrefs.SetInt("totalLevels", totalLevels);
        }
        isGameComplete = true;
        HideGameButtons();

        // Every completion adds 1000 to the saved UserCash, replays included.
        AddCash(1000);
        Invoke("Wait_Img_FunComp", 1);
    }
    void Wait_Img_FunComp()
    {
        waitImg.SetActive(true);
        Invoke("ShowAdGameComplete", 2);
    }
    void ShowAdGameComplete()
    {
        GameObject.Find("CompleteImage").GetComponent<Image>().enabled = false;
        Invoke("GameComplete_Dialouge", 0.7f);
        FindObjectOfType<AdsCalling>().ShowInterstialAd();
    }
    void GameComplete_Dialouge()
    {
        waitImg.SetActive(false);
        GameCompleteDialog.SetActive(true);
        Time.timeScale = 0;
    }
    void AddCash(int cashWin)
    {
        // UserCash reads as 0 when it has never been saved.
        int previousCash = PlayerPrefs.GetInt("UserCash");
        previousCash = previousCash + cashWin;
        PlayerPrefs.SetInt("UserCash", previousCash);
    }

    public void HideGameButtons()
    {
        foreach (GameObject button in GameButtons)
        {
            button.SetActive(false);
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject button in GameButtons)
        {
            button.SetActive(true);
        }
    }

    public void pauseButtonClicked()
    {
        // Freezes time and shows the pause dialog, then shows a Unity Ads ad if one is ready,
        // otherwise the AdsCalling interstitial.
        Time.timeScale = 0;
        PauseDialogue.SetActive(true);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<AdsCalling>().ShowInterstialAd();
        }
       
    }
    void time()
    {
        Time.timeScale = 0;
    }

    public void SpeedUpCar()
    {
        // Sets the speed-button flag on the first MoveCarScript found in the scene; SpeedDownCar
        // clears it.
        FindObjectOfType<MoveCarScript>().isSpeedButtonPressed = true;

    }

    public void SpeedDownCar()
    {
        FindObjectOfType<MoveCarScript>().isSpeedButtonPressed = false;

    }

    public void soundON()
    {
        // Plays or stops the gp audio and swaps the two icons, so the visible button always offers
        // the opposite action.
        GameObject.Find("gp").GetComponent<AudioSource>().Play();
        soundon.SetActive(false);
        soundoff.SetActive(true);

    }

    public void soundOFF()
    {
        GameObject.Find("gp").GetComponent<AudioSource>().Stop();
        soundon.SetActive(true);
        soundoff.SetActive(false);
    }

    public void watchnobtn()
    {
        // Restores time, blocks further barrier hits through FailOnHitScript's shared flag, and
        // then runs the normal game-over sequence.
        Time.timeScale = 1;
        FailOnHitScript.isspawn = false;
       Watchvideodialog.SetActive(false);
       ShowGameOver();
       
    }
}
