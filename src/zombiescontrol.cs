/*
 * Each physics step may roll to spawn the zombies prefab at one of four points in pontos. A
 * passing first roll clears the can flag, and the liberate coroutine sets it again two seconds
 * later, so at most one attempt starts per two seconds.
 */
using UnityEngine;
using System.Collections;

public class zombiescontrol : MonoBehaviour {
	public Transform[] pontos;
	public GameObject zombies, MONS;
	public bool can;

	// Use this for initialization
	void Start () {
		can = true;
	

	}
	
	void FixedUpdate () {
		// Integer Random.Range excludes its maximum, so a is 0 to 3 and a > 2 passes one step in
		// four.
		int a = Random.Range (0, 4);
		if(a > 2 && can == true){

			can = false;
			StartCoroutine (liberate(2));
			int num = Random.Range(0 ,6);

		// Only 5 passes, so one attempt in six spawns; ale can be 4, which matches no branch and
		// spawns nothing.
		if(num >4){
			int ale = Random.Range (0, 5);



				if(ale == 0){
			Instantiate (zombies ,pontos[0].transform.position ,Quaternion.identity);
		}else if(ale == 1){
			Instantiate (zombies ,pontos[1].transform.position ,Quaternion.identity);
		}else if(ale == 2){
			Instantiate (zombies ,pontos[2].transform.position ,Quaternion.identity);
		}else if(ale == 3){
			Instantiate (zombies ,pontos[3].transform.position ,Quaternion.identity);
		}



		}

		}

	}
	
	IEnumerator liberate(float wait){
		yield return new WaitForSeconds (wait);
		
		can = true;

		





	}





}
