/*
 * Destroys its object after five seconds of accumulated time.
 */
using UnityEngine;

public class tempinho : MonoBehaviour {
	public float temp;
	// Use this for initialization
	void Start () {
		temp = 0;
	}
	
	void FixedUpdate () {
		temp += Time.deltaTime;
		if(temp >= 5)
			Destroy(gameObject);
	}
}
