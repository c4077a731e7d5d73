/*
 * Fades UI canvas groups at 0.5 alpha per second, so a full fade takes 2 s. Each coroutine changes
 * alpha once and ends after one frame, so callers restart it every frame. Update does this through
 * doFade while sumir is set, fading this object's own group out, or in when activeFade is set.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour {

	public bool changeScene;
	public bool changeScene2;

	public bool activeFade;
	public GameObject a;
	public GameObject b;
	public GameObject c;

	public bool sumir;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (sumir == true) {

			doFade ();

		}

	}

	public void doFade() {
	
		StartCoroutine (makeFade());
	
	}

	IEnumerator makeFade() {

		CanvasGroup cg = GetComponent<CanvasGroup>();

		if (activeFade == false && cg.alpha > 0) {
			
			cg.alpha -= 0.5f * Time.deltaTime;
			cg.interactable = false;
			cg.blocksRaycasts = false;

			GetComponent <UnityEngine.UI.Image> ().raycastTarget = false;

		}

		if (activeFade == true && cg.alpha < 1) {

			cg.alpha += 0.5f * Time.deltaTime;

		}

		// Interaction is switched back on or off only when alpha lands exactly on 1 or 0.
		if (cg.alpha == 1) {
		
			cg.blocksRaycasts = true;
			cg.interactable = true;
		
		}

		if (cg.alpha == 0) {
		
			cg.blocksRaycasts = false;
			cg.interactable = false;
		
		}

		yield return null;
	
	}


	public IEnumerator fadeOut(CanvasGroup some){

		if (some.alpha > 0) {
			
			some.alpha -= 0.5f * Time.deltaTime;
			some.interactable = false;
			some.blocksRaycasts = false;}

		yield return null;
	
	}

	public IEnumerator fadeIn(CanvasGroup aparece){

		if (aparece.alpha < 1) {
		
			aparece.alpha += 0.5f * Time.deltaTime;
			aparece.interactable = true;
			aparece.blocksRaycasts = true;
		}

		yield return null;

	}

}
