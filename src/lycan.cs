/*
 * Drives a boss that cycles through running at the player, breathing fire, flying while rocks fall
 * and smashing back down. Update turns bool flags into one-time actions, and Invoke timers set the
 * next flag. A run lasts until the player is within 25 units, and the flame lasts 10 s before
 * Decision starts flight. Voando swaps the floor model for the sky model 5 s later, Smash lands it
 * 30 s after that, and Alltonormal resumes running 5 s after landing. Life starts at 300 and
 * drives the bar; once it reaches zero, cabou halts every phase.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class lycan : MonoBehaviour {
	private NavMeshAgent agent;
	public bool correndo, flame,voar,voando,smash,flameando,morto,cabou,canthrowrock;
	public GameObject pl,lycanfloor,lycansky;
	public ParticleSystem flamethower,startfly,lycanfire;
	public BoxCollider flamethowerbox;
	public Animator lycflooranim;
	public Transform rockfalllocal;
	public GameObject rock;
	public float life;
	public Image lifebar;
	public float distance;
	/// <summary>
	/// adec is set to 0 each time fire starts, and Decision turns 0 into 2, so the flame phase ends
	/// in flight.
	/// </summary>
	int adec;
	public AudioClip[] auds;
	public AudioSource aud,audrun;
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		pl = GameObject.FindGameObjectWithTag("Player");
		lycflooranim = lycanfloor.GetComponent<Animator>();
		correndo = true;
		flamethower.Stop();
		lycansky.SetActive(false);
		life = 300;
		aud = GetComponent<AudioSource>();
	}
	void Update () {
		lifebar.fillAmount = life / 300;
		if(pl != null)
		distance = Vector3.Distance(pl.transform.position, transform.position);
		if(life <= 0 && !cabou)
			morto = true;
		if(!morto && !cabou){
		if(correndo){
			flamethowerbox.gameObject.SetActive(false);
			audrun.volume = 1;
			agent.SetDestination(pl.transform.position);
			agent.Resume();
		if(distance < 25){
			flame = true;
			correndo = false;
			}
		}
		if(flame){
			audrun.volume = 0;
			flameando = true;
			// Flame is a one-frame trigger cleared below, so Decision is scheduled once per flame
			// phase.
			Invoke("Decision",10);
			adec = 0;
			flamethower.Play();
			flamethowerbox.gameObject.SetActive(true);
			agent.Stop();
			lycflooranim.SetBool("correndo",false);
			lycflooranim.SetBool("flame",true);
			aud.PlayOneShot(auds[1]);
			flame = false;
		}

		if(flameando && pl != null){
			Vector3 target = new Vector3(pl.transform.position.x, transform.position.y, pl.transform.position.z); 
			transform.LookAt(target);
			}

		if(voar){
			flamethowerbox.gameObject.SetActive(false);
			startfly.Play();
			// The body collider stays off while airborne and comes back on in Smash.
			GetComponent<BoxCollider>().enabled = false;
			Invoke("Voando",5);
			lycflooranim.SetBool("flame",false);
			lycflooranim.SetBool("startfly",true);
			aud.PlayOneShot(auds[2]);
			voar = false;
		}
		// While flying, Mark runs 2 s after each clear and Now sets voando again 1 s later, so
		// rocks fall about every 3 s until Smash clears canthrowrock.
		if(voando){
			if(!smash || !correndo || !flame || !flameando){
				Invoke("Mark",2);
				voando = false;
				Debug.LogError("voando");
			}
		}
		// smash is a one-frame trigger, cleared at the end so Alltonormal is invoked only once
		// per landing.
		if(smash){
			Invoke("Alltonormal",5);
			lycflooranim.SetBool("startfly",false);
			lycflooranim.SetBool("smash",true);
			smash = false;
		}
		}
		// Death runs once, because cabou blocks both the phase logic and a second trigger.
		if(morto){
			lycflooranim.SetBool("morto",true);
			flamethower.Play();
			Invoke("Reallydead",10);
			cabou = true;
			morto = false;
		}
	}
	void Decision(){
		flamethower.Stop();
		flameando = false;
					if(adec == 0)
					adec = 2;
					if(adec == 1){
						correndo = true;
						lycflooranim.SetBool("correndo",true);
						lycflooranim.SetBool("flame",false);
						agent.Resume();
						adec = -1;
					}
					if(adec == 2){
						voar = true;
						canthrowrock = true;
						adec = -1;
						correndo = false;
						flame = false;
						voando = false;
						smash = false;
						flameando = false;
					}
	}
	void Voando(){
		lycanfloor.SetActive(false);
		lycansky.SetActive(true);
		Invoke("Smash",30);
		voando = true;
	}
	void Smash(){
		canthrowrock = false;
		voando = false;
		smash = true;
		lycansky.SetActive(false);
		lycanfloor.SetActive(true);
		GetComponent<BoxCollider>().enabled = true;	
	}
	void Alltonormal(){
		lycflooranim.SetBool("correndo",true);
		lycflooranim.SetBool("smash",false);
		correndo = true;
		smash = false;
		voando = false;
	}
	void Mark(){
			if(canthrowrock)
			Invoke("Now",1f);

	}
	void Now(){
		if(!smash || !correndo || !flame || !flameando){
			// The rock appears at height 60 above rockfalllocal's horizontal position.
			Instantiate(rock, new Vector3(rockfalllocal.position.x,60,rockfalllocal.position.z), rock.transform.rotation);
			voando = true;
			Debug.LogError("lanca");
		}
	}
	void Reallydead(){
		flamethower.Stop();
		lycanfire.Stop();
		Invoke("finish",2);
	}
	void finish(){
		// Set 12 s after death: 10 s until Reallydead, then 2 s more.
		democontroller.terminou = true;
	}
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "bala")
		{
			// Each "bala" hit removes 3 of the 300 life, which takes 100 hits; each "bum" hit
			// removes 30, which takes 10.
			life -= 3;
		}
		if (other.gameObject.tag == "bum")
		{
			life -= 30;
		}
	}
}
