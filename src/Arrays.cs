using UnityEngine;

public class Arrays : MonoBehaviour {

	public string[] weapons = new string[6];
	public int inc = 0;

	void Start () {
		
		//set values for the weapons array
		weapons[0] = "Sword";
		weapons[3]= "knife";

		//retrieve a value from the weapons array
		string w;
		w = weapons[0];

		//set a new value
		weapons[5] = "gun";	
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetKeyDown("t")){
		GetComponent<GUIText>().text = weapons[inc];
		inc++;
		// Wraps the index back to 0 after 5, so repeated presses cycle through all six slots.
		inc= inc%6; 
		}
	}
}
