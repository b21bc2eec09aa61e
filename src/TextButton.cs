/*
 * Tints a GUIText according to the mouse state. When the mouse is released on it, it passes the
 * displayed text to the GameManager's OnSelection.
 */
using System;
using UnityEngine;

[Serializable]
public class TextButton : MonoBehaviour
{
	public Color normalColor = Color.white;

	public Color hoverColor = Color.white;

	public Color pressedColor = Color.white;

	public GameManager manager;

	private bool isPressed;

	public virtual void Start()
	{
		guiText.material.color = normalColor;
	}

	public virtual void OnMouseEnter()
	{
		// Coming back over the button while still holding it shows pressedColor, because isPressed
		// stays true until OnMouseUp clears it.
		guiText.material.color = isPressed ? pressedColor : hoverColor;
	}

	public virtual void OnMouseExit()
	{
		guiText.material.color = normalColor;
	}

	public virtual void OnMouseUp()
	{
		isPressed = false;
		manager.OnSelection(guiText.text);
	}

	public virtual void OnMouseDown()
	{
		isPressed = true;
		guiText.material.color = pressedColor;
	}
}
