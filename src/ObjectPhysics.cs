using UnityEngine;

public class ObjectPhysics : MonoBehaviour {

	// Pushpower
	public float pushPower = 2.0f;
	
	 void OnControllerColliderHit (ControllerColliderHit hit)
	 {
	 Rigidbody body = hit.collider.attachedRigidbody;
	 print("boom");
	 // no rigidbody
		if (body == null || body.isKinematic) return;
 
 		// We dont want to push objects below us
		if (hit.moveDirection.y < -0.3) return;
 
 
 		// Vertical push is dropped, so bodies slide along the ground at pushPower times the
 		// mover's direction.
 		body.velocity = new Vector3(hit.moveDirection.x,0,hit.moveDirection.z) * pushPower;
	 }
	 
	 
}
