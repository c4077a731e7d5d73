using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flashes a light for 0.4 s at random, with odds of 2 in 499 per frame, since Range(1,500) gives 1
/// to 499.
/// </summary>
public class trovao : MonoBehaviour {
	public Light lt;
	void Update () {
		int sorter = UnityEngine.Random.Range(1,500);
		if(sorter <3 ){
			lt.enabled = true;
			StartCoroutine(backtonormal(0.4f));
		}
	}
	IEnumerator backtonormal(float wait){
		yield return new WaitForSeconds(wait);
		lt.enabled = false;
	}
}
