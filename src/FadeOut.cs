/*
 * Lowers its own canvas group's alpha a little each frame and destroys the object 2 s after its
 * first update.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		StartCoroutine (fadeOutPanel ());
		Destroy (this.gameObject, 2f);
	
	}

	IEnumerator fadeOutPanel() {
	
		CanvasGroup cg = GetComponent<CanvasGroup>();

		if (cg.alpha > 0) {
		
			cg.alpha -= 0.5f * Time.deltaTime;

		}

		yield return null;
	
	}

}
