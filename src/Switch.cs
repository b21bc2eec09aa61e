using System;
using UnityEngine;

[Serializable]
public class Switch : MonoBehaviour
{
	public Transform switchToTarget;

	public virtual void Update()
	{
		// Needs a Follow component on this object; if there is none, the cast result is null and
		// the assignment throws.
		if (Input.GetButtonDown("Jump"))
			((Follow)GetComponent(typeof(Follow))).target = switchToTarget;
	}

	public virtual void Main()
	{
	}
}
