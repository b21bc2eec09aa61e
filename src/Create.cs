/*
 * Each Fire1 press clones newObject at this object's position and rotation, counting clones in
 * cubeCount.
 */
using UnityEngine;

public class Create : MonoBehaviour {

	public Transform newObject;
	int cubeCount = 0;

	void Update () {
	
	if (Input.GetButtonDown("Fire1")){
		Instantiate(newObject, transform.position, transform.rotation);
		Debug.Log ("Cube created");
		cubeCount ++;
		}
	}
}
