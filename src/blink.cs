/*
 * Flickers the Light on this object; Random.Range(0,5) gives 0 to 4, so each physics step turns it
 * off with chance 2 in 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class blink : MonoBehaviour {

	Light lt;

	// Use this for initialization
	void Start () {
		lt = GetComponent<Light>();
	}
	
	void FixedUpdate () {
     int a = Random.Range(0,5);
    if (a <  2) 
    {
        lt.enabled = false;       
    }
    else
    {
        lt.enabled = true;
    }
	}
}
