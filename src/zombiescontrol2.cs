/*
 * Each physics step may roll to spawn the zombies prefab at one of six points in pontos. Clearing
 * can and starting liberate blocks new rolls for two seconds; pontos needs at least six entries.
 */
using UnityEngine;
using System.Collections;

public class zombiescontrol2 : MonoBehaviour {
	public Transform[] pontos;
	public GameObject zombies, MONS;
	public bool can;

	// Use this for initialization
	void Start () {
		can = true;


	}
	
	void FixedUpdate () {
		int a = Random.Range (0, 4);
		// a > 1 holds for 2 or 3, so half the steps pass while can is true.
		if(a > 1 && can == true){
			
			can = false;
			StartCoroutine (liberate(2));
			int num = Random.Range(0 ,6);
			
			if(num >4){
				// ale runs 0 to 6; a value of 6 matches no branch, so no zombie spawns.
				int ale = Random.Range (0, 7);



				if(ale == 0){
					Instantiate (zombies ,pontos[0].transform.position ,Quaternion.identity);
				}else if(ale == 1){
					Instantiate (zombies ,pontos[1].transform.position ,Quaternion.identity);
				}else if(ale == 2){
					Instantiate (zombies ,pontos[2].transform.position ,Quaternion.identity);
				}else if(ale == 3){
					Instantiate (zombies ,pontos[3].transform.position ,Quaternion.identity);
				}else if(ale == 4){
				Instantiate (zombies ,pontos[4].transform.position ,Quaternion.identity);
			} else if(ale == 5){
				Instantiate (zombies ,pontos[5].transform.position ,Quaternion.identity);
			}
			
			
			
			}
		
		}
		
	}
	
	IEnumerator liberate(float wait){
		yield return new WaitForSeconds (wait);
		
		can = true;
		
		
		
		
		
		
	}
	



}
