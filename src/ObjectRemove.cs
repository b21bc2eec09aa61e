/*
 * When a collider named targetName enters the trigger, spawns FadeObject here if one is set, then
 * destroys this object.
 */
using UnityEngine;

public class ObjectRemove : MonoBehaviour {

	public string targetName;
	public GameObject FadeObject;
	
	void OnTriggerEnter (Collider otherHit){
		if (otherHit.name == targetName){
			if (FadeObject) Instantiate (FadeObject, transform.position, transform.rotation);
		Destroy(gameObject);
		}
	}
}
