using UnityEngine;


public class EnemyAttack : MonoBehaviour {
	
	public GameObject target ; //assign player as target for attack
	public float attackTime; //set time between the attacks
	public float coolDown ;//to set attack cooldown between the hits
	/// <summary>
	/// Static, so all enemies share distance and direction; each Attack call and a dying
	/// PlayAnimations overwrite them.
	/// </summary>
	public static float distance;// distance from the player and enemy
	public static float direction; //to track aspect of the object
	public Transform enemy; //object to track the enemy
	public GameObject fire; // fire animation
	
	// Use this for initialization
	void Start () {
		attackTime = 0.0f; // set attack time
		coolDown = 2.0f; // after 2 seconds, enemy attacks another hit
	}
	
	// Update is called once per frame
	void Update () {
		if (attackTime > 0) { // attack time greater then 0, no animation is going on
			attackTime -= Time.deltaTime; // get the delta time since last frame
		}
		if (attackTime < 0) { //attack is less then 0
			attackTime = 0; // set attack to zero
		}

		// Zero on the first frame, so the first attack comes at once, then about every coolDown
		// seconds; with timeScale 0 the countdown freezes.
		if (attackTime == 0) {
			Attack();	//method to do attack on the player
			attackTime = coolDown;//set attack time to cool down of attack for the enemy
		}
	}
	
	void Attack () {
		distance = Vector3.Distance (target.transform.position, this.transform.position); // if fire close enough to player then calculate the distance
		Vector3 dir = (target.transform.position - this.transform.position).normalized;				//get the direction of the preson ether player is in front back or on both side of ai
		// Cosine of the angle between forward and the player: above 0 means the player is in the
		// front half.
		direction = Vector3.Dot (dir, this.transform.forward);
		if (distance < 8 && Time.timeScale != 0 ) {//if player is in front and its directly infront of the enemy then enemy does fire on palyer
		                   
			if( direction > 0) { // looks over where player is placed
								PlayerHealth DamageScript = target.GetComponent("PlayerHealth") as PlayerHealth;
								
			                    DamageScript.AddjustCurrentHealth(-10); // take 10 health
								enemy.audio.Play(); // soundeffect for fire attack
								}

		}

		else  {

			enemy.audio.Stop(); //no sound effects
		      }

		}
			
}
