using UnityEngine;

public class OnGuiofLevels : MonoBehaviour {
	
	public static float timeLimit; // time period, defined in Titlescreen Script
	public GUIText timer; // on Gui text in the main scene
	public GUIText remainingEnemies; // on gui text in the main scene
	public static int count; // count remaining enemies
	private int min; // to calculate the time in minited from the time limit set
	private int sec; //to calclae the time in seconds from the time limit set
	// Use this for initialization
	void Start () {
		print (Application.loadedLevelName); // print the name of the level user is in
		// sec is not set until the first OnGUI, so the timer shows 00 seconds on that first call.
		min = (int) timeLimit / 60; // calculate the time of limit in minutes
	}
	
	// Update is called once per frame
	void Update () {

		count = DummyTarget.countforEnemy; // track count for enemies
	}
	
	void OnGUI ()
	{
		timer.guiText.text = "Time Left :" + min.ToString ("00") + ":" + (sec % 60).ToString ("00") + " Sec"; // show on gui timer with 2 digit integer formation
		remainingEnemies.guiText.text = "Enemies Left : " + count.ToString (); // On gui display to display remaining enemies in the scene
	
		if (timeLimit <= 0) { // if time left is less then 0 then game is over
			Titlescreen.gameState = "GameOver"; // to set that time is out
			// Reset so this branch runs once per timeout.
			timeLimit = 200; // and set time to 200
		} else if (Event.current.type == EventType.Repaint) { // once a frame, not for each GUI event
			timeLimit -= Time.deltaTime;  //get the update in time since last update
		}
		//to calculate the seconds and minutes from the time limit avaiable
		sec = (int)timeLimit % 60;
		// Example: 125.7 seconds gives sec 5 and min 2, shown as 02:05.
		min = (int)timeLimit / 60;
		// if enemies are defeated
		if (count <= 0) {
			Titlescreen.gameState = "GameComplete"; // set game that user has finished
			// The next Update copies countforEnemy over count again.
			count = 8;  // set count of enemies 
		}
	}

}
