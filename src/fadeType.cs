/*
 * Names the two fade directions, in and out, as a serializable enum.
 */
using System;

[Serializable]
public enum fadeType
{
	fadeIn,
	fadeOut
}
