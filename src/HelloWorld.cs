/*
 * Logs the message and a few values at start, then shows message in the GUIText every frame.
 */
using UnityEngine;

public class HelloWorld : MonoBehaviour {
public string message="Hello World";

public Point p;

	// Use this for initialization
	void Start () {
	Debug.Log (message);
	Point.Translate(2,3);
	Debug.Log (p.ToString ());
	int number = 5;
	Debug.Log (number.ToString ());
	string doneMessage = "Done";
	Debug.Log(doneMessage.ToString ());
	}
	
	void Update (){
		guiText.text = message;
	}
}
