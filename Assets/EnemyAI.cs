using UnityEngine;

public class EnemyAI : MonoBehaviour {
	
	public int moveSpeed = 1; // movespeed of the enemy
	public int rotationSpeed =1;// roation speed of the enemy
	public Transform target; // target to navigate
	public Transform plane; // plane 1
	public Transform plane1; // plane 2
	private bool firstPoint;//flag for navigate
	public int maxdistance; //to calculate distance in units;  
	private Transform myTransform; // cache transform of the enemy
	// Use this for initialization
	void Awake(){
		myTransform = transform;
	}// initialize enemy location 

	void Start () {
		// Patrol starts toward plane; firstPoint being true means plane1 comes next.
		target = plane; // assign location to target
		firstPoint = true; // set the flag
		// This replaces any value set in the inspector, so the arrival radius starts at 1 unit.
		maxdistance = 1; // max distance set to 1 unit
	}
	
	// Update is called once per frame
	void Update () {	
		Debug.DrawLine (target.position, myTransform.position, Color.red);  //debug the target and enemy position inbetween
		// code to set the rotation location and speed for the enemy
		myTransform.rotation = Quaternion.Slerp (myTransform.rotation,
		                                         Quaternion.LookRotation (target.position - myTransform.position),
		                                         rotationSpeed * Time.deltaTime);
		// Within maxdistance of the current target the enemy stops advancing and swaps to the
		// other plane, so it patrols back and forth.
		if (Vector3.Distance (target.position, myTransform.position) > maxdistance)//to navigate the enemy between the two planes check max distance 
		{
			//code to apply the move speed to the enemy fire
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		}
		else 
		{	if (firstPoint){   // code to check the set flag 
			target = plane1;    // assign target plane2
			firstPoint = false; // now set flag to false
			}
			else {
		     target = plane; // assign target to plane1
				firstPoint = true; // and assign flag to true
			    }
		}
		}
}
