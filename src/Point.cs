/*
 * Keeps one position in static fields shared by every instance and shifts it through Translate.
 */
using System;
using UnityEngine;

[Serializable]
public class Point : MonoBehaviour
{
	public static object x;

	public static object y;

	public static void Translate(object dx, object dy)
	{
		// Boo resolves the addition at runtime from the operands' actual types.
		x = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", x, dx);
		y = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", y, dy);
	}
}
