/*
 * Plays the Walking animation and logs on every frame; a trigger entry freezes game time, and a
 * collision destroys this object and freezes time.
 */
using UnityEngine;

public class testscript2 : MonoBehaviour {

	public Texture2D  title;
	int i;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		print ("update funtion calling...");
		animation.Play("Walking");


	}

void OnTriggerEnter(Collider other) {
		print ("on trigger funtion is running... ");
		Time.timeScale = 0;
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		print ("on collision funtion is running... ");
		Destroy (this.gameObject);
		Time.timeScale = 0;
	}

	
	

}
