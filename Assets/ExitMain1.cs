using UnityEngine;

public class ExitMain1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back button reports as Escape, quitting the app.
		if (Input.GetKey(KeyCode.Escape)) { // if escape key pressed then:
						Application.Quit(); // Quit Application
				}
	}
}
