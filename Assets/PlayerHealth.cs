using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
	public Texture2D healthBar; // to display on screen game health bar
	public Texture2D blood; // to display to hit the player
	public float healthBarLength; // health bar length
	
	public int maxHealth = 100; // on start we will be having those of 100 max values;
	public int curHealth = 100; // current helath

	// Use this for initialization
	void Start () {
		healthBarLength = 200; // set the length and size of the healthbar on the screen
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter (Collision other) {// on enter the player calculate healthBar
		if(other.gameObject.tag == "Bullet"){	// for a bullet as all the bullets are the same and we are just tracking different gameobjects
			// Zero changes no health and only recomputes the bar; damage comes through
			// EnemyAttack.
			AddjustCurrentHealth(0);
		}
	}
	
	void OnGUI(){
		
		GUI.DrawTexture (new Rect ((Screen.width * 0.27f), 20, healthBarLength, 30), healthBar); // crearte gui to display on screen healbar texture on the given parameters
		// The first 10-point hit, from 100 to 90, brings up the blood overlay.
		if (curHealth < 91) {
						GUI.DrawTexture (new Rect (0,0, Screen.width,Screen.height), blood); // on that occurence display blood
				}
	}

	public void AddjustCurrentHealth(int adj){ // adjust healthbar on the gui line

		curHealth += adj;  // add the adjustement for the healthbar 
		if(curHealth <= 0) {
			curHealth =0;
			Time.timeScale = 0;
			Titlescreen.gameState = "GameOver";
		}
		
		if(curHealth > maxHealth)
			curHealth = maxHealth;
		// Keeps the division below from dividing by zero.
		if(maxHealth < 1)
			maxHealth = 1;
		
		// Example: 70 of 100 health gives a 140-pixel bar.
		healthBarLength = 200 * ((float)curHealth / maxHealth); // like point formation 
	}
}
