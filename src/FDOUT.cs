using UnityEngine;
using System.Collections;

public class FDOUT : MonoBehaviour {


	public CanvasGroup cv;

	public bool b;

	// Use this for initialization
	void Start () {
	
		// After waiting 1.4 s, alpha rises 0.2 per second. From 0 the menu loads about 5 s later.
		StartCoroutine (fd (1.4f));

	}
	
	// Update is called once per frame
	void Update () {

		if (b) {
		
			cv.alpha += 0.2f * Time.deltaTime;
		
		}

		if (cv.alpha >= 1) {
		
			Application.LoadLevel ("menu");
		
		}

	}

	IEnumerator fd (float wait){
	
		yield return new WaitForSeconds (wait);

		b = true;

	}
}
