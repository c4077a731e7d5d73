/*
 * Turns the boss to face the player on the horizontal plane and, in state 1, rolls for an attack
 * each frame once can is set.
 */
using UnityEngine;

public class tatuboss : MonoBehaviour {
	public int stateindex;
	public GameObject[] tatu;
	public Animator[] tatuanims;
	public float life;
	public bool can;
	float atktime;
	public Transform target;
	// Use this for initialization
	void Start () {
		life = 100;
		can = false;
		Invoke("Startatk", 1);
		stateindex = 1;
		target = GameObject.FindGameObjectWithTag("Player").transform;
		tatuanims[0].SetInteger("atk", -1);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 target3 = new Vector3(target.position.x,transform.position.y,target.position.z);
      transform.LookAt(target3);
		if(stateindex == 1){
		tatu[0].SetActive(true);
		if(can)
		atktime = UnityEngine.Random.Range(0,15);
			if(can && atktime < 4 && atktime >= 0){
				can = false;
				atktime = -1;
				// An attack sets a random atk of 0 to 2 after 1 s, resets it to -1 after 2 s and
				// allows the next roll after 7 s.
				Invoke("Atk",1f);
				Invoke("Atkmed",2);
				Invoke("Atktonormal",7f);
			}
		}
	}
	void Atk(){
		if(stateindex == 1)
		tatuanims[0].SetInteger("atk",UnityEngine.Random.Range(0,3));
	}
	void Atkmed(){
		tatuanims[0].SetInteger("atk",-1);
	}
	void Atktonormal(){
		can = true;
	}
	void Startatk(){
		can =true;
	}
}
