/*
 * On web player builds, checks that the game was loaded as thisGameName.unity3d from homeURL, and
 * sends the browser to homeURL if not. Otherwise it restores the static Score from PlayerPrefs and
 * loads startLevel. On the web player that load waits behind a loading bar until the level has
 * streamed in. Score is saved back to PlayerPrefs on quit.
 */
using UnityEngine;
using System.Collections;

// this script handles the website calls and loading bar

public class GamaManager : MonoBehaviour {

	//inspector specific variables
	public GameObject loadingText;
	public GameObject barOut;
	public GameObject barIn;
	public Transform barBlack;
	public string startLevel;
	public string thisGameName;
	public string homeURL;
	
	public GamaManager (){
	homeURL = "http://www.gamesite.example";
	}
	
	/// <summary>
	/// Shared by every instance; read in Awake and written back only in OnApplicationQuit.
	/// </summary>
	public static int Score = 0;
	
	void Awake () {
		bool isHack = false;
		if(Application.platform == RuntimePlatform.WindowsWebPlayer
		|| Application.platform == RuntimePlatform.OSXWebPlayer){
			if(Application.srcValue != thisGameName +".unity3d") isHack = true;
			// The full URL must match exactly and with the same case, so any extra or differing
			// characters fail the check.
			if(string.Compare (Application.absoluteURL,homeURL + "/" + thisGameName + ".unity3d")!=0) isHack = true;
		}
		if(isHack == true){
		Application.OpenURL(homeURL);
		}
		else {
		Score = PlayerPrefs.GetInt("Score"); //gets the Score
			if(Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer){
			StartCoroutine(LoadingBar ());
			}
			else {
				Application.LoadLevel(startLevel);
			}
		}
	}
	
	public IEnumerator LoadingBar () {
		// Time is slowed while streaming and set back to its defaults (scale 1, physics step 0.02)
		// before the level loads.
		Time.timeScale = .5f;
		Time.fixedDeltaTime = .5f;
		loadingText.guiText.text = loadingText.guiText.text + " " + startLevel;
		loadingText.active = true;
		barIn.active = true;
		barOut.active = true;
		barBlack.gameObject.active = true;
		while(!Application.CanStreamedLevelBeLoaded (startLevel)) {
			float progress = Application.GetStreamProgressForLevel(startLevel);
 			// At progress 0 the black bar sits at x 0.25 with scale 1; at 0.5 it sits at x 0.5
 			// with scale 0.5; at 1 it sits at x 0.75 with scale 0.
 			float xValue = Mathf.Lerp(.25f, .75f, progress);
 			Vector3 barPos = barBlack.position;
 			barPos.x = xValue;
 			barBlack.position = barPos;
 			float scaleValue = Mathf.Lerp(1f, 0f, progress);
 			Vector3 barScale = barBlack.localScale;
 			barScale.x = scaleValue;
 			barBlack.localScale = barScale;
 			// Waits one frame between progress checks.
 			yield return null;
 		} //end while loop
		Time.timeScale = 1;
		Time.fixedDeltaTime = .02f;
		Application.LoadLevel(startLevel);
	}
	
	void OnApplicationQuit () {
		PlayerPrefs.SetInt("Score",Score); //saves the score.
	}
	
}
