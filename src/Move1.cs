/*
 * Moves the object each frame from the Vertical and Horizontal axes at moveSpeed units per second.
 */
using UnityEngine;

public class Move1 : MonoBehaviour {
	public float moveSpeed = 5.0f;
	// Update is called once per frame
	void Update () {
	float translation = Input.GetAxis ("Vertical") * Time.deltaTime * moveSpeed;
	float strafe = Input.GetAxis ("Horizontal") * Time.deltaTime * moveSpeed;
		// Only one axis moves at a time, so holding both leaves the object still; Horizontal input
		// moves along local negative z.
		if (translation != 0 && strafe == 0)	transform.Translate (translation, 0, strafe * -1);
		if (translation == 0 && strafe != 0)	transform.Translate (translation, 0, strafe * -1);
			
	}
}
