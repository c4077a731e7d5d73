/*
 * On broke, enables the screen overlay, shows a broken-glass object and hides both HUD canvases; 5
 * seconds later it activates a fade-out object.
 */
using UnityEngine;
using UnityEngine.UI;

public class camdeathbroken : MonoBehaviour {

	public GameObject fadeout;
	public GameObject brokeglass;
	public GameObject Canvasmob;
	public GameObject Canvashud;

	public void broke(){
		GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>().enabled = true;
		brokeglass.SetActive(true);
		Invoke("fade",5f);
		Canvashud.SetActive(false);
		Canvasmob.SetActive(false);
		// Invoke runs on scaled time, so the 5-second fade depends on timeScale being 1.
		Time.timeScale = 1;
	}

	void fade(){
		fadeout.SetActive(true);
	}
}
