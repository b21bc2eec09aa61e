/*
 * At start, runs one fade coroutine, chosen by fadeObject, that changes the material alpha of this
 * object's renderer a little each frame at fadeSpeed per second.
 */
using UnityEngine;
using System.Collections;

public class FadeObjects : MonoBehaviour {
		
	//inspector variables
	public fadeType fadeObject = fadeType.fadeIn;
	public float fadeSpeed = 1.8f;
	
	void Start () {
	if(fadeObject == fadeType.fadeIn)
		StartCoroutine(FadeIn(fadeSpeed));
	if(fadeObject == fadeType.fadeOut)
		StartCoroutine(FadeOut(fadeSpeed));
		
	}
	
	public IEnumerator FadeIn (float fadeSpeed) {
	float alphaValue = 0;
	Renderer rend = GetComponent<Renderer>();
	
	// Without a renderer the coroutine ends at once and nothing fades.
	if(!rend)
		yield break;
	
	while(alphaValue < 1){
		Color newColor = rend.material.color;
		newColor.a=alphaValue;
		rend.material.color = newColor;
		// The step scales with frame time, so at fadeSpeed 1.8 a full fade takes about 0.56
		// seconds at any frame rate.
		alphaValue += fadeSpeed * Time.deltaTime;
		yield return 0;
	}
	// The last pass through the loop wrote an alpha below 1, so alpha is forced to exactly 1 here.
	Color finalColor = rend.material.color;
	finalColor.a=1;
	rend.material.color = finalColor;
	}
	public IEnumerator FadeOut (float fadeSpeed) {
	float alphaValue = 1;
	Renderer rend = GetComponent<Renderer>();
	
	if(!rend)
		yield break;
	
	while(alphaValue > 0){
		Color newColor = rend.material.color;
		newColor.a=alphaValue;
		rend.material.color = newColor;
		alphaValue -= fadeSpeed * Time.deltaTime; //can change value from seconds to frame per seconds
		print (alphaValue);
		yield return 0;
	}
	// The loop exits before writing its final value, so alpha is forced to exactly 0 here.
	Color finalColor = rend.material.color;
	finalColor.a=0;
	rend.material.color = finalColor;
	}
}
