/*
 * Moves this object while the t or g key is held. The static Point fields serve as each frame's
 * offset, which is passed to transform.Translate.
 */
using System;
using UnityEngine;

[Serializable]
public class PointMover : MonoBehaviour
{
	public virtual void Start()
	{
		Point.x = 0f;
		Point.y = 0f;
		Point.Translate(Point.x, Point.y);
		transform.Translate(Convert.ToSingle(Point.x), Convert.ToSingle(Point.y), 0f);
	}

	public virtual void Update()
	{
		// Zeroing first keeps offsets from piling up across frames. If both keys are held, both
		// blocks run in that frame.
		Point.x = 0f;
		Point.y = 0f;
		if (Input.GetKey("t")) {
			Point.Translate(0.1f, 0f);
			transform.Translate(Convert.ToSingle(Point.x), Convert.ToSingle(Point.y), 0f);
		}
		if (Input.GetKey("g")) {
			Point.Translate(0f, 0.1f);
			transform.Translate(Convert.ToSingle(Point.x), Convert.ToSingle(Point.y), 0f);
		}
		Debug.Log(Point.x);
	}
}
