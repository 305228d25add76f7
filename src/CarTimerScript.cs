/*
 * Counts down a per-vehicle time limit, shown as minutes and seconds on a child TextMesh named
 * "timeText" and, for objects named bike1 to bike5, as an image fill. The countdown runs only
 * while GamePlayScript.isGameStarted is true, and TimeBonus triggers add timeadded seconds, capped
 * at TotalTime. When time runs out the object is destroyed: Vehicle1 to Vehicle4 also show game
 * over and stop the bikes, and bike1 to bike4 advance the shared GameConstant.counter toward
 * Total.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarTimerScript : MonoBehaviour {
	public float TotalTime;

	TextMesh TimeText;
	float currentTime;
	Image fill;
	bool isTimeOver;
	public int timeadded;
	public int Total;
	float playertime;
	public Image cartimer;
	void Awake() {
		TimeText = transform.Find("timeText").GetComponent<TextMesh>();
	}
	// Use this for initialization
	void Start () {
		currentTime = TotalTime;
		isTimeOver = false;


}
	
	// Update is called once per frame
	void Update () {
		
		if (GamePlayScript.isGameStarted && !isTimeOver) {
			currentTime -= Time.deltaTime;
			if (gameObject.name == "bike1" ||
			    gameObject.name == "bike2" ||
			    gameObject.name == "bike3" ||
			    gameObject.name == "bike4" ||
			    gameObject.name == "bike5")
				cartimer.fillAmount = currentTime / TotalTime;

			TimeText.text = ToMinuteSeconds (currentTime);
		}



		if (currentTime <= 0 && !isTimeOver) {
			TimeOver ();
		}
		// Total is incremented after completion, so the equality fails on later frames and
		// ShowGameComplete runs once.
		if(GameConstant.counter==Total && isTimeOver)
		  {

		     gameComplete();
			Total++;

		   }

	}

	void TimeOver() {




		if (gameObject.name == "Vehicle1" ||
		    gameObject.name == "Vehicle2" ||
		    gameObject.name == "Vehicle3" ||
		    gameObject.name == "Vehicle4") {
			FindObjectOfType<GamePlayScript> ().ShowGameOver ();
			FindObjectOfType<FinalPositionScript> ().STOPBIKES ();
			// Destroy takes effect at the end of the frame, so the name checks below still run.
			Destroy (gameObject);
			isTimeOver = true;

		} else {

			Destroy (gameObject);
		}


		if (gameObject.name == "bike1" ||
		    gameObject.name == "bike2" ||
		    gameObject.name == "bike3" ||
		    gameObject.name == "bike4") {
			GameConstant.counter++;
			if(GameConstant.counter==Total)
			{

				isTimeOver=true;

			}
			else
				this.enabled = false;

		}




	}
	void gameComplete()
	{
		FindObjectOfType<GamePlayScript>().ShowGameComplete();


	}
	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Collider>().tag.Equals("TimeBonus")) {
			AddTime ();
		}
	}

	void AddTime() {

			currentTime += timeadded;
		if (gameObject.name == "bike1" ||
		    gameObject.name == "bike2" ||
		    gameObject.name == "bike3" ||
		    gameObject.name == "bike4")
			cartimer.fillAmount = currentTime / TotalTime;
			if (currentTime > TotalTime) {
				currentTime = TotalTime;
			}

}



	string ToMinuteSeconds(float time) {
		// Casts to int before dividing: 125.7 gives 2 minutes and 5 seconds, shown as "2 : 05".
		int	minutes = (int)time / 60;
		int	seconds = (int)time % 60;
		if(seconds < 10){
			return minutes +" : " + "0" + seconds;
		}	
		return minutes +" : "+ seconds;
	}
}
