using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform Target; //hold Player Target
	
	//In the late update method let us tell the transformation component to make it follows the object

	void LateUpdate () {
		// The camera keeps its own height; only x and z follow the target.
		transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
	}
}
