using System;
using UnityEngine;

[Serializable]
public class Switch : MonoBehaviour
{
	public Transform switchToTarget;

	public virtual void Update()
	{
		// Needs a Follow component on this object; if there is none, the assignment throws.
		if (Input.GetButtonDown("Jump"))
			GetComponent<Follow>().target = switchToTarget;
	}
}
