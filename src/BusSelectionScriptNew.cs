/*
 * Drives the bus-selection screen: arrow buttons cycle the static index currentBus through 1–6,
 * mirrored into CurrentBusScript.currentVehicle, and each step calls BusStatus to show a lock, a
 * buy button and a price for buses not yet owned. Ownership and cash live in PlayerPrefs under
 * "BusNStatus" and "UserCash". Buying goes through a confirm or not-enough-cash dialog that hides
 * the lock controls until it is closed. Selecting an owned bus saves it as "SelectedBus" and loads
 * the level-selection scene, while rewarded videos from either ad source add 500 cash.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour {

	public Text cashText;

	public GameObject BuyButton;
	public GameObject Locked;

	/// <summary>
	/// Indexed by bus number minus 2, since bus 1 has no price; bus 3 costs busPrices[1].
	/// </summary>
	public int[] busPrices;
	public  Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;


	public GameObject leftButton;
	public GameObject rightButton;

	public GameObject VideoButton;
  

	// variation in bus for their scene in game
	public GameObject Bus5;
	public GameObject Bus6;
	public GameObject Bus7;
	public GameObject Bus8;

	// variables for next and previous Buttons
	public static int currentBus;

	public GameObject unlockAll;

	/// <summary>
	/// Last ownership flag read from PlayerPrefs: 1 means owned, and 0, which is also what a
	/// missing key returns, means locked.
	/// </summary>
	public static int status;




	void Awake(){
		// Hidden before Start, so the buy button appears only once BusStatus finds the current bus
		// locked.
		BuyButton.SetActive (false);
	}
	void Start(){
		
		currentBus = CurrentBusScript.currentVehicle;
		Debug.Log ("Current Bus: " + currentBus);

		unlockAll.SetActive (false);
		Time.timeScale = 1;
		Bus5.SetActive (true);
	
		cashText.text =  " " + PlayerPrefs.GetInt ("UserCash");
		BusStatus (currentBus);
	}

	public void unlockAllButtonClicked(){
		// UnLockEveryThing is handed to InAppStore.Buy as its callback for the "unlockall"
		// product.
		InAppStore.Buy ("unlockall", UnLockEveryThing);
	}

	public void UnLockEveryThing(){
		// Marks buses 2 through 6 as owned, then refreshes the current bus so its lock and price
		// go away.
		PlayerPrefs.SetInt ("Bus2Status", 1);
		PlayerPrefs.SetInt ("Bus3Status", 1);
		PlayerPrefs.SetInt ("Bus4Status", 1);
		PlayerPrefs.SetInt ("Bus5Status", 1);
		PlayerPrefs.SetInt ("Bus6Status", 1);

		BusStatus (currentBus);

		if (unlockAll) {
			unlockAll.SetActive (false);
		} else {
			GameObject.Find ("Unlock").SetActive (false);
		}




	}


	void HideAllInfo(){

	}

	void Update(){
		// Checked every frame: the video button shows while either Unity Ads or the Google
		// rewarded video is ready, and is hidden otherwise.
		if (Advertisement.IsReady ()) {
			VideoButton.SetActive (true);
		} else if (FindObjectOfType<GoogleMobileAdsDemoScript> ().IsRewardedVideoHasBeenLoaded ()) {
			VideoButton.SetActive (true);
		}else {
			VideoButton.SetActive (false);

		}


	}



	public void BackButtonClicked(){
		Application.LoadLevel("MainMenu");


	}


	public void LeftButtonClicked(){
		// Models exist only for buses 1 to 4 (Bus5 to Bus8), and the branch picks the model for
		// the bus one step to the left: leaving bus 3 shows Bus6 for bus 2, and arriving at bus 5
		// or 6 shows none.
		if (currentBus == 1 || currentBus == 2 ||currentBus == 3 ||currentBus == 4||currentBus == 5) {
			HideAllBuses ();
			if (currentBus == 2) {
				Bus5.SetActive (true);
			} else if (currentBus == 3) {
				Bus6.SetActive (true);
			} else if (currentBus == 4) {
				Bus7.SetActive (true);
			} else if (currentBus == 5) {
				Bus8.SetActive (true);
			}
			HideAllInfo ();
		} else {
			if (currentBus==6) {

				HideAllBuses ();
				HideAllInfo ();
			}
		}
		// Wraps from bus 1 to bus 6 and otherwise steps down by one; the new index is written to
		// CurrentBusScript, which SelectButtonClicked reads back.
		if (currentBus == 1) {


			currentBus = 6;
		} else {
			currentBus--;
		}
		CurrentBusScript.currentVehicle = currentBus;
		BusStatus(currentBus);




	}

	private void HideAllBuses(){
		Bus5.SetActive (false);
		Bus6.SetActive (false);
		Bus7.SetActive (false);
		Bus8.SetActive (false);
	}


	public void RightButtonClicked(){

		// Mirror of LeftButtonClicked: shows the model for the next bus, so leaving bus 6 wraps to
		// bus 1 and shows Bus5, while buses 5 and 6 have no model.
		if (currentBus == 1) {
			HideAllBuses ();
			Bus6.SetActive (true);
			HideAllInfo ();
		} else if (currentBus == 2) {
			HideAllBuses ();
			Bus7.SetActive (true);
			HideAllInfo ();
		}

		else if (currentBus == 3) {
			HideAllBuses ();
			Bus8.SetActive (true);
			HideAllInfo ();
		} else if (currentBus == 4) {


			HideAllBuses ();
			HideAllInfo ();
		} else if (currentBus == 5) {
			HideAllBuses ();
			HideAllInfo ();
		} else if (currentBus == 6) {
			HideAllBuses ();
			Bus5.SetActive (true);
			HideAllInfo ();
		}

		if (currentBus == 6) {
			currentBus = 1;
		} else {
			currentBus++;
		}
		CurrentBusScript.currentVehicle = currentBus;
		BusStatus(currentBus);


	}

	public void BusStatus(int busNumber){

		print ("StartbusNumber:" + busNumber);
		
		// Bus 1 never reads a status key and is always shown unlocked.
		if (busNumber != 1) {

			status = PlayerPrefs.GetInt ("Bus" + (busNumber) + "Status");
			if (status == 0) {
				print ("busNumber:" + busNumber);
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				BusPriceText.text = busPrices [busNumber-2] + " $";

				unlockAll.SetActive (true);

			} else if (status == 1) {
				print ("elsebusNumber:" + busNumber);
				HideLockAndResetPriceAfterInApp ();
			}
		} else if (busNumber == 1) {


			HideLockAndResetPriceAfterInApp ();
		}

	}

	void HideLockAndResetPriceAfterInApp(){
		if (Locked) {
			Locked.SetActive (false);
		} else if (Locked != null) {
			GameObject.Find ("locked").SetActive (false);

		}


		if (BuyButton) {
			BuyButton.SetActive (false);
		} else if (BuyButton != null) {
			GameObject.Find ("Buy").SetActive (false);

		}

		if (BusPriceText) {
			BusPriceText.text = string.Empty;
		} else if (BusPriceText != null) {
			GameObject.Find ("BusPrice").GetComponent<Text>().text = string.Empty;
		}


	}



	public void BuyButtonClicked() {
		int userCash=PlayerPrefs.GetInt("UserCash");
		print(userCash);
		print(currentBus);

		// Uses the same bus-minus-2 index as BusStatus; both dialogs hide the lock and the buy
		// button until OkButtonNotEnoughCash or NoButtonClickedBuyDialog shows them again.
		if (userCash >= busPrices [currentBus-2]) {
			print("yaha");
			BuyDialog.SetActive(true);
			HideLockedButtons();


		} else {

			NotEnoughCashDialog.SetActive(true);
			HideLockedButtons();
		}

	}


	public void HideLockedButtons(){
		BuyButton.SetActive (false);
		Locked.SetActive (false);
	}
	void ShowLockedButtons(){
		BuyButton.SetActive (true);
		Locked.SetActive (true);
	}

	public void OkButtonNotEnoughCash(){
		NotEnoughCashDialog.SetActive(false);
		ShowLockedButtons();
	}

	public void NoButtonClickedBuyDialog() {
		BuyDialog.SetActive(false);			
		ShowLockedButtons();
	}

	public void YesButtonClickedBuyDialog(){
		BuyDialog.SetActive(false);
		
		// Ownership is saved before the cash is deducted; the lock and buy button were hidden when
		// the dialog opened, so only the price text needs clearing.
		PlayerPrefs.SetInt("Bus"+currentBus+"Status",1);

		int userCash = PlayerPrefs.GetInt ("UserCash");
		userCash -= busPrices [currentBus-2];
		PlayerPrefs.SetInt ("UserCash", userCash);

		cashText.text =  userCash + string.Empty;
		BusPriceText.text=string.Empty;

	}

	public void nextButtonClicked() {

	}

	public void SelectButtonClicked() {

		
		// Uses CurrentBusScript.currentVehicle, the bus browsed with the arrows; a locked bus
		// goes into the purchase flow instead.
		currentBus = CurrentBusScript.currentVehicle;
		status = PlayerPrefs.GetInt("Bus"+currentBus+"Status");
		// Bus 1 counts as owned even with no saved status.
		if (status == 1 || currentBus == 1) {
			
			PlayerPrefs.SetInt("SelectedBus",currentBus);

			GameObject.Find("Loading").GetComponent<Image>().enabled = true;
			Application.LoadLevel("LevelSelection");

		} else {
			BuyButtonClicked();
		}


	}

	public void VideoButtonClicked() {
		if (Advertisement.IsReady ("rewardedVideo")) {
			// With Unity Ads the 500 cash is granted in HandleShowResult only when the video
			// finishes; the Google branch below adds it before the video is shown.
			var options=new ShowOptions{resultCallback = HandleShowResult};
			Advertisement.Show("rewardedVideo",options);
		}else if(FindObjectOfType<GoogleMobileAdsDemoScript>().IsRewardedVideoHasBeenLoaded()){
			int UserCash=PlayerPrefs.GetInt("UserCash");
			UserCash+=500;
			PlayerPrefs.SetInt("UserCash",UserCash);
			cashText.text=UserCash+string.Empty;

			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowRewardedVideo();
		}


	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			int UserCash=PlayerPrefs.GetInt("UserCash");
			UserCash+=500;
			PlayerPrefs.SetInt("UserCash",UserCash);
			cashText.text=UserCash+string.Empty;
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	 
	


}
