/*
 * Toggles the pause panel and the audio listener for the playing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class pause : MonoBehaviour {
	public GameObject pausepanel;
	bool inpause;
	public AudioListener auld;
	public static bool inmute;
	public GameObject Mobilepanel;
	// Use this for initialization
	void Start () {
		inpause = false;
		inmute = false;
	}
	public void FixedUpdate(){
	}
	public void Pause(){
		if(!inpause){
			// Time scale drops to 0.05 rather than 0, and Movement.lockscore is raised while
			// paused.
			Time.timeScale = 0.05f;
			pausepanel.SetActive(true);
			Mobilepanel.SetActive(false);
			inpause = true;
			Movement.lockscore = true;
		}
		else{
			Time.timeScale = 1f;
			pausepanel.SetActive(false);
			Mobilepanel.SetActive(true);
			inpause = false;
			Movement.lockscore = false;
		}
	}
	public void Backtomenu(){
		// Time.timeScale is global, so it is reset before returning to scene 0.
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	public void Sound(){
		if(!inmute){
		inmute = true;
		auld.enabled = false;
		}
		else{
			inmute = false;
			auld.enabled = true;
		}
	}
}
