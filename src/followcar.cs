/*
 * Moves a car-level zombie straight at the Player, turning toward it by Slerp each physics step
 * and walking forward until within 1.5 units, then playing the attack. One hit from a bala or car
 * object kills it. Death spawns the corpse and blood, and the zombie is destroyed 0.01 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class followcar : MonoBehaviour {

	// Use this for initialization
	public Transform target;
	Rigidbody rb;
	int life;
	public Animator anim;
	public GameObject morto;
	bool tomorto;
	public GameObject blood;
	public GameObject bloodcaho;
	public Transform[] locals;
	public float moveSpeed = 5;
    public float rotationSpeed = 5;
	void Start () {
		
		rb = GetComponent<Rigidbody>();
		// The Player lookup happens once, and FixedUpdate reads target every step.
		target = GameObject.FindGameObjectWithTag("Player").transform;
		life = 1;
		// With life 1 and tomorto true, a single hit brings life to 0, and clearing tomorto lets
		// the death run only once.
		tomorto = true;
	}
	
	void FixedUpdate () {
        
		 float distance = Vector3.Distance(target.position, transform.position);

        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), rotationSpeed * Time.deltaTime);

		if(life <= 0 && tomorto)
		{
		tomorto = false;
		Instantiate(morto, transform.position, transform.rotation);
		StartCoroutine(dye(0.01f));
		Instantiate(blood, locals[1].transform.position,locals[1].transform.rotation);
		Instantiate(bloodcaho, locals[3].transform.position,locals[3].transform.rotation);
		}

        if (distance > 1.5f)
        {

        	anim.SetBool("run",true);
			anim.SetBool("atk",false);
            transform.position += transform.forward * Time.deltaTime * moveSpeed;
        }
        else
        {
        	anim.SetBool("run",false);
			anim.SetBool("atk",true);
            transform.position += new Vector3(0,0,0);
        }
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "bala" || other.gameObject.tag == "car")
		{
			life -=1;
		}
	}

	 IEnumerator dye(float wait)
	{
		yield return new WaitForSeconds(wait);
		Destroy(this.gameObject);
	}
}
