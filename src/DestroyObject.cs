/*
 * Destroys this object when a collider whose name equals ObjectName enters its trigger.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

	public string ObjectName;
	
	void OnTriggerEnter (Collider other){
		if (other.name == ObjectName){
		Destroy(gameObject);
		}
	}
	

}
