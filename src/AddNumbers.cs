/*
 * Adds 3 and 4 at start and shows the sum, 7, in the attached GUIText.
 */
using UnityEngine;

public class AddNumbers : MonoBehaviour {

	public int addNumbers (int number1, int number2) { return (number1 + number2); }

	void Start () {
		int a = addNumbers (3, 4);
		GetComponent<GUIText>().text = a.ToString();
	}
}
