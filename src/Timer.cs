/*
 * Formats a count of seconds as hours:minutes:seconds, with two decimals on the seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	public virtual string getTimeString(float t)
	{
		// For 3725.5, hours is 1, minutes is 2 and seconds is 5.5, which gives 01:02:05.50.
		int hours = checked((int)(t / 3600f));
		int minutes = checked((int)(t % 3600f / 60f));
		float seconds = t % 60f;
		string result = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00.00");
		return result;
	}
}
