/*
 * Each physics step spawns zombi at this transform with chance 4 in 49, since a runs 1 to 49,
 * unless the static dont, shared by every instance, is set.
 */
using UnityEngine;

public class zombiescontrolcar : MonoBehaviour {
	public GameObject zombi;
	public static bool dont;

	void FixedUpdate () {
		int a = Random.Range (1, 50);
		if(a<5 && !dont){
			Instantiate (zombi ,transform.position ,transform.rotation); 
		
		
		}

	}
}
