using UnityEngine;

/// <summary>
/// Per enemy: turns and walks toward the player once within distance, and dismantles the enemy's
/// scripts after a bullet hit.
/// </summary>
public class PlayAnimations : MonoBehaviour {
	
	public Transform enemy; // to play to what to do with enemy on what action
	public bool dead;
	public Transform player; // track player who is the target
	private Transform myTransform; // transform attached to this object where is the attack
	public float distance; // distance between enemy and player
	public Transform myterrain; // track the tranform where it currently is
	private bool move; //to turn on move if enemy is close to player
	public GameObject firre;	

	// Use this for initialization
	void Start () {
		dead = false; // dead its flag to get when dead is going on
		myTransform = transform; // initiate empty transorm with name of mytrasform
		myterrain = transform; // set the current transform to this
	}
	
	// Update is called once per frame
	void Update () {
		if (dead) {// if dead flag is true then
			//Destroy all the components atached with it
			Destroy(gameObject.GetComponent<fireofenemy>());
			Destroy(gameObject.GetComponent<PlayerHealth>());
			Destroy(gameObject.GetComponent<EnemyAttack>());
			Destroy(gameObject.GetComponent<EnemyAI>());
			firre.SetActive(false);
			// set distance, direction and attack time so the enemy no longer attacks
			EnemyAttack.distance = 20;
			// These are statics shared by all enemies; another enemy's next Attack overwrites
			// them.
			EnemyAttack.direction = -20;
			// Destroy takes effect at the end of the frame, so EnemyAttack is still found here.
			GetComponent<EnemyAttack>().attackTime = 20;

			print ("dead function is working...");  // dubug in console that its in this function
			//destroy this composnts when it is dead
			Destroy(gameObject.GetComponent<PlayAnimations>());
				}
				// Still runs in the dying frame; with dead set, it can only turn the enemy flat
				// toward the player.
				CalculateDistance ();
		}

	void OnCollisionEnter(Collision other){ // to trigger on the contact
		if (other.gameObject.tag == "Bullet") { // with the bullet tag
			animation.Play("Daying_on_belt"); // animation that it dies and belt comes off
			print ("Bullet touch");
			DummyTarget.countforEnemy --; // decrease count for remaining enemies
			dead = true; // flag is set to true that it dies
		}
	}

	void CalculateDistance(){
		Debug.DrawLine (player.position, myTransform.position, Color.green); // set the player and enemy position in scene view
	
		if (Vector3.Distance (player.position, myTransform.position) <= 3) {
			gameObject.GetComponent<EnemyAI>().enabled = false; // closer then 3 units then stop the navigation of enemy
		} else {
			gameObject.GetComponent<EnemyAI>().enabled = true; // fat away then 3 units then keep enabling navigation of enemy
		}

		// move latches: once the player has come within distance, the enemy keeps facing and
		// walking after them.
		if (Vector3.Distance (player.position, myTransform.position) <= distance || move) { // code to track the distance from player and terrain
			
			if(!dead){
			move = true; // move flag to to track its is moving
			animation.Play("Fire_walking"); // play this animation

			this.transform.LookAt(player); // face the direction of the player
					
				}
			else {
				transform.LookAt(new Vector3(player.position.x , transform.position.y , player.position.z ));
				
			}

		} else {

		}
	}
}
