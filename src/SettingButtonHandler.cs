/*
 * Runs the settings menu: it restores stored choices for graphics quality and music, then lets
 * left and right buttons step through unit, graphics and music states, writing each new choice to
 * PlayerPrefs and updating its icon. Each setting keeps an in-memory counter alongside the stored
 * value; every handler first acts on the counter's current value and then moves the counter to
 * match. Show and hide methods swap the menu and Back button with the settings button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingButtonHandler : MonoBehaviour {

	int settingControl;
	int MatricsControl,GraphicsControl,MusicControl;
	Image SteeringMode,Music;
    public Image Graphics, Matrics;
	AudioSource audio;

	GameObject Sound;
	public GameObject SettingMenu;


	GameObject Back;
	GameObject settingButton;
	     Text cashText;


	/// <summary>
	/// GameObject.Find only returns active objects, so these four must be active at Awake; Start
	/// hides Back afterwards.
	/// </summary>
	void Awake()
	{
		settingButton = GameObject.Find ("setting");
		cashText = GameObject.Find ("Totalcash").GetComponent<Text> ();
		Back = GameObject.Find ("Back");
                Music = GameObject.Find ("On").GetComponent<Image>();
	}


	// Use this for initialization
	void Start () {
		Back.SetActive (false);
		SettingMenu.SetActive (false);

		  // Cash shows with a leading space, and as 0 when UserCash was never saved.
		  cashText.text = " " +PlayerPrefs.GetInt ("UserCash");
		Sound = GameObject.Find ("MMSound");
		audio = Sound.GetComponent<AudioSource> ();


		settingControl = 1;
		MatricsControl = PlayerPrefs.GetInt ("MatricsControl", 1);
		GraphicsControl = PlayerPrefs.GetInt ("GraphicsControls", 1);
		// Graphics states 1, 2 and 3 map to quality levels 0, 2 and 5 with the low, medium and
		// high icons; any other stored value changes nothing.
		if (GraphicsControl == 1) {
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);
		} else if (GraphicsControl == 2) {
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);
		} else if (GraphicsControl == 3) {
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(5);
		}

		MusicControl = PlayerPrefs.GetInt ("MusicControl", 1);
		// Music state 1 plays at full volume and state 2 mutes the MMSound source.
		if (MusicControl == 1) {
			audio.volume = 1;
			Music.sprite = Resources.Load<Sprite> ("On");
		} else if (MusicControl == 2) {
			audio.volume = 0;
			Music.sprite = Resources.Load<Sprite> ("off");

		}
	}
	/// <summary>
	/// With two unit states, left and right do the same toggle: state 1 stores 2 and shows kmh,
	/// state 2 stores 1 and shows mph.
	/// </summary>
	public void LeftButtonMatrics() {
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt ("MatricsControl", 2);
			Matrics.sprite = Resources.Load<Sprite> ("kmh");
		} else if (MatricsControl == 2) {
			PlayerPrefs.SetInt ("MatricsControl", 1);
			Matrics.sprite = Resources.Load<Sprite> ("mph");
		}

		if (MatricsControl == 1) {
			MatricsControl = 2;
		} else {
			MatricsControl--;
		}
	}

	public void RightButtonMatrics(){
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt ("MatricsControl", 2);
			Matrics.sprite = Resources.Load<Sprite> ("kmh");
		} else if (MatricsControl == 2) {
			PlayerPrefs.SetInt ("MatricsControl", 1);
			Matrics.sprite = Resources.Load<Sprite> ("mph");
		}

		if (MatricsControl == 2) {
			MatricsControl = 1;
		} else {
			MatricsControl++;
		}

	}


	/// <summary>
	/// Steps graphics downward with wrap, 1 to 3 to 2 to 1, applying the quality level of the new
	/// state.
	/// </summary>
	public void LeftButtonGraphics()
	{
		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt ("GraphicsControls", 3);
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(5);
		}else if(GraphicsControl == 3) {
			PlayerPrefs.SetInt ("GraphicsControls", 2);
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);

		}else if(GraphicsControl == 2) {
			PlayerPrefs.SetInt ("GraphicsControls", 1);
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);
		}

		if (GraphicsControl == 1) {
			GraphicsControl = 3;
		} else {
			GraphicsControl--;
		}
	}

	/// <summary>
	/// Steps graphics upward with wrap, 1 to 2 to 3 to 1.
	/// </summary>
	public void RightButtonGraphics()
	{
		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt ("GraphicsControls", 2);
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);
		}else if(GraphicsControl == 2) {
			PlayerPrefs.SetInt ("GraphicsControls", 3);
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(5);

		}else if(GraphicsControl == 3) {
			PlayerPrefs.SetInt ("GraphicsControls", 1);
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);

		}
		if (GraphicsControl == 3) {
			GraphicsControl = 1;
		} else {
			GraphicsControl++;
		}
	}



	/// <summary>
	/// Music has two states, so both buttons toggle mute: state 1 silences and stores 2, state 2
	/// restores volume and stores 1.
	/// </summary>
	public void LeftButtonMusic() {
		if (MusicControl == 1) {
			audio.volume = 0;
			PlayerPrefs.SetInt ("MusicControl", 2);
			Music.sprite = Resources.Load<Sprite> ("off");
		} else if (MusicControl == 2) {
			audio.volume = 1;	
			PlayerPrefs.SetInt ("MusicControl", 1);
			Music.sprite = Resources.Load<Sprite> ("On");

		}

		if (MusicControl == 1) {
			MusicControl = 2;
		} else {
			MusicControl--;
		}
	}

	public void RightButtonMusic(){
		if (MusicControl == 1) {
			audio.volume = 0;
			PlayerPrefs.SetInt ("MusicControl", 2);
			Music.sprite = Resources.Load<Sprite> ("off");
		} else if (MusicControl == 2) {
			audio.volume = 1;	
			PlayerPrefs.SetInt ("MusicControl", 1);
			Music.sprite = Resources.Load<Sprite> ("On");

		}

		if (MusicControl == 2) {
			MusicControl = 1;
		} else {
			MusicControl++;
		}

	}


   //Main menu


	public void SettingButtonClicked()
	{
		ShowSettingDialogue ();
	}
	public void ShowSettingDialogue(){
		SettingMenu.SetActive (true);
		settingButton.SetActive (false);
		Back.SetActive (true);
	}

	public void BackButton(){
		HideSettingDialogue ();
	}

	public void HideSettingDialogue(){
		SettingMenu.SetActive (false);
		settingButton.SetActive (true);
		Back.SetActive (false);
	}

}
