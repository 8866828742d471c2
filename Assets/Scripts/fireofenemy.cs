/*
 * Shows the fire object on every frame the player is within 8 units of this object and hides it
 * otherwise.
 */
using UnityEngine;

public class fireofenemy : MonoBehaviour {

		public GameObject player;
		public GameObject fire;
		public float distance=10;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Attack ();
	}
	void Attack()
	{
		
		distance = Vector3.Distance (player.transform.position, transform.position);
		
		if (distance < 8) {
			
			fire.SetActive(true);
			
			// Cancelling and rescheduling on each in-range frame keeps firefn from running while
			// the player stays close.
			CancelInvoke("firefn");
			Invoke("firefn",1.0f);
		}else{
			fire.SetActive(false);
		}
		
		
	}
	public void firefn(){
		fire.SetActive (false);
	}
}
