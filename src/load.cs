/*
 * Waits 10 seconds, then loads the scene at the static build index scene asynchronously, yielding
 * a frame at a time until the load finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class load : MonoBehaviour {

	// Use this for initialization
	public static int scene;
	void Start () {
		Invoke("Call",10); 
	}
	
	void Call()
	{
		StartCoroutine(Load());
	}

	 IEnumerator Load()
    {

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scene);


        while (!asyncLoad.isDone)
        {
                yield return null;
            }
    }
}
