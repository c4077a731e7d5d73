/*
 * Drives an enemy on a NavMeshAgent toward the Player, attacking within 7.5 units, and handles its
 * death. A bala or bum hit kills a zombie at once, while monstro and gordao enemies wear down.
 * Fire drains life slowly and swaps in the burning corpse. After death, a short coroutine lowers
 * the crowd count, adds score in the survest or survtrain scenes, and destroys the enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class follow : MonoBehaviour {

	public Transform target;
	Rigidbody rb;
	public float life;
	public Animator anim;
	public GameObject morto;
	public GameObject mortocomfogo;
	public GameObject[] mortocombum;
	bool tomorto;
	bool tobumbado;
	public GameObject blood;
	public GameObject bloodcaho;
	public Transform[] locals;
	bool queimando;
	public GameObject wild;
	public float moveSpeed = 5;
    public float rotationSpeed = 5;
	float distance;
	public Transform deadplace;

	public NavMeshAgent agent;   

	void Start () 
	{
		rb = GetComponent<Rigidbody>();

		// The target is looked up once, only if Movement.lifeaux is above 0. With no target, the
		// enemy neither measures distance nor moves.
		if(Movement.lifeaux >0)
		{
		target = GameObject.FindGameObjectWithTag("Player").transform;
		}
		agent = GetComponent<NavMeshAgent>();

		democontroller.zombaudsizecount ++;
	}

	void FixedUpdate () {
		
		if(target != null)
		 distance = Vector3.Distance(target.position, transform.position);
        
		 // Zombies die when a hit sets tomorto or their life runs out (bullets on a monstro, fire);
		 // both branches set life to -1000 so a death runs only once.
		 if(gameObject.tag != "gordao")
		 {
		 if(life <= 0 && life > -500)
			tomorto = true;
		 if(life <= 0 && tomorto)
		 {
		tomorto = false;
		life = -1000;
		// A normal death spawns the corpse at deadplace with blood at locals[1] and locals[3]. A
		// bum kill instead spawns one of the first two bum corpses, with no blood.
		if(!tobumbado)
		{
		Instantiate(morto, deadplace.transform.position, transform.rotation);
		StartCoroutine(dye(0.01f));
		Instantiate(blood, locals[1].transform.position,locals[1].transform.rotation);
		Instantiate(bloodcaho, locals[3].transform.position,locals[3].transform.rotation);
		}
		if(tobumbado)
		{
		Instantiate(mortocombum[Random.Range(0,2)], deadplace.transform.position, transform.rotation);
		StartCoroutine(dye(0.01f));
		} 
		}
		 }
		 else
		 {
			// A gordao dies at its own position, with no blood.
			if(life <= 0 && life > -500)
			{
				tomorto = true;
			}
			if(life <= 0 && tomorto)
		 {
		Instantiate(morto, transform.position, transform.rotation);
		StartCoroutine(dye(0.01f));
		
		tomorto = false;
		life = -1000;
		 }
		 }


		if(queimando)
		{
			// This applies each physics step, so burning takes about 333 steps to remove 1 life.
			life -= 0.003f;
			morto = mortocomfogo;
		}
	
		if(target != null)
		{
        // Beyond 7.5 units, the enemy runs along the nav path at moveSpeed. Closer, it stops with
        // zero speed and velocity and plays the attack.
        if (distance > 7.5f)
        {

        	anim.SetBool("run",true);
			anim.SetBool("atk",false);
            agent.Resume();
			agent.SetDestination(target.position);
			agent.speed = moveSpeed;
        }
        else
        {
        	anim.SetBool("run",false);
			anim.SetBool("atk",true);
            agent.velocity = Vector3.zero;
            agent.speed = 0;
            agent.Stop();
        }
		}
	}

	void OnCollisionEnter(Collision other)
	{
		// A "monstro" or a "gordao" loses 1 life a bullet.
		if(other.gameObject.tag == "bala" && (gameObject.tag == "monstro" || gameObject.tag == "gordao"))
		{
			life -=1;
		}
		else
		if(other.gameObject.tag == "bala" &&  gameObject.tag == "zombie")
		{
			life = 0;
			tomorto = true;
		}
		if(other.gameObject.tag == "bum" &&  gameObject.tag == "zombie")
		{
			life = 0;
			tomorto = true;
			tobumbado = true;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "wild")
		{
			wild.SetActive(true);
			queimando = true;
		}
	}

	 IEnumerator dye(float wait)
	{
		yield return new WaitForSeconds(wait);
		// Runs 0.01 seconds after death; Movement.lockscore blocks the score gain.
		democontroller.zombaudsizecount --;
        string lvl = Application.loadedLevelName;
		if(lvl == "survest" && !Movement.lockscore)
        {
		Survestcontroller.score +=1;
        }
        if(lvl == "survtrain" && !Movement.lockscore)
        {
        survtraincontroller.score +=1;
		survtraincontroller.feedkilaux.Play();
        }
		Destroy(this.gameObject);
	}
}
