using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types fulltext into the Text one character per delay and fades the canvas group in at 0.2 alpha
/// per second from the next frame. It loads the named scene after rate seconds.
/// </summary>
public class typewriter : MonoBehaviour {
	public float delay;
	public string fulltext;
	public string currenttext = string.Empty;
	public string scene;
	public float rate;
	public CanvasGroup cv;
	bool fade;
		// Use this for initialization
	void Start () {
		StartCoroutine(ShowText());
		StartCoroutine(Fade(0));
		StartCoroutine(Go(rate));
		// The waits use scaled time, so a time scale of 1 keeps them at their stated lengths.
		Time.timeScale = 1;
	}
	void Update(){
		if(fade){
		cv.alpha += 0.2f * Time.deltaTime;
		}
	}
	IEnumerator ShowText(){
		// Looping up to Length inclusive makes the last Substring the whole text.
		for (int i = 0; i < fulltext.Length + 1; i++){
			currenttext = fulltext.Substring(0, i);
			GetComponent<Text>().text = currenttext;
			yield return new WaitForSeconds(delay);
		}
	}
	IEnumerator Fade(float wait){
		yield return new WaitForSeconds(wait);
		fade = true;
	}
	IEnumerator Go(float wait){
		yield return new WaitForSeconds(wait);
		Application.LoadLevel(scene);
	}
}
