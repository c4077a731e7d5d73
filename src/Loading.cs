/*
 * In scene index 1 it plays an intro movie, and in scene index 4 an ending movie. It picks the
 * file by configcontroller.idiomindex (1 or 2), then loads the scene held in the static
 * sceneNumber. Pressing A loads that scene at once.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

public static int sceneNumber;
string movie;

	void Start(){

		if (Application.loadedLevel == 1) {


				if (configcontroller.idiomindex == 1) {

					movie = "daedemointropt.mp4";

				} else if (configcontroller.idiomindex == 2) {

					movie = "daedemointroeng.mp4";
				}
			
				StartCoroutine (streamVideo (movie));
			
			}


		if (Application.loadedLevel == 4) {

			if (configcontroller.idiomindex == 1) {

				movie = "demofinalpt.mp4";

			} else if (configcontroller.idiomindex == 2) {

				movie ="demofinaleng.mp4";
			}
			StartCoroutine (streamVideo (movie));

		}
	}

	void Update(){

		if (Input.GetKeyDown (KeyCode.A)) {
		
			Application.LoadLevel (sceneNumber);

		}

	}

	IEnumerator streamVideo (string video) {

	Handheld.PlayFullScreenMovie(video, Color.black, FullScreenMovieControlMode.Full,FullScreenMovieScalingMode.AspectFill);
	// After the movie call returns, it waits for one frame end, then sets load.scene to 3 before
	// switching scenes.
	yield return new WaitForEndOfFrame();
		Debug.Log ("The Video playback is now completed.");
		load.scene = 3;
		Application.LoadLevel(sceneNumber);
	}


}
