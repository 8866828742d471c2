using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	// On Gui location for admob   leadbolt and hyzape
	void OnGUI() {

		// Buttons are 100 pixels square and stacked every 120 pixels, leaving 20-pixel gaps.
		if(GUI.Button(new Rect(0,0,100,100),"Admob Interstial")){
						
				}
		if(GUI.Button(new Rect(0,120,100,100),"leadbolt")){
				
				}

		if(GUI.Button(new Rect(0,240,100,100),"hyzape")){
				
				}
	}

}
