using UnityEngine;

public class Follow : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	void Update () {
		// Re-aims every frame, so the facing keeps tracking a moving target.
		transform.LookAt(target);
	}
}
