/*
 * Flies a thrown bottle forward and upward with a force that weakens each physics step, keeping
 * gravity off until tofall passes therange. Touching "floor" hides and freezes it and plays three
 * effect stages spaced by secondrate and thirdrate, switching on a growing light at the second.
 * The object is destroyed 6.7 s after Start either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class moloktovcontrol : MonoBehaviour {
	public ParticleSystem _1stcontact,_1stcontactpt2,_2stcontact,_3stcontact;
	public float secondrate,thirdrate;
	public Light lt;
	public float speed;
	bool grow;
	bool STARTCOUNT;
	float tofall;
	public float therange;
	CapsuleCollider cool;
	// Use this for initialization
	void Start () {
		lt.enabled = false;
		GetComponent<Rigidbody>().useGravity = false;
		STARTCOUNT = true;
		cool = GetComponent<CapsuleCollider>();
		StartCoroutine(waitfordeath(6.7f));
	}
	void FixedUpdate () {
		if(STARTCOUNT){
		// tofall gains 0.2 per second, so a therange of 0.4 brings gravity back after about 2 s.
		tofall += 0.2f * Time.deltaTime;
		GetComponent<Rigidbody>().AddForce(transform.right * speed);
		GetComponent<Rigidbody>().AddForce(transform.up * speed /2);
		// Speed drops by 1 per physics step, so a speed of 50 stops pushing after 50 steps.
		if(speed > 0)speed -= 1;
	}
		if(tofall > therange){
			GetComponent<Rigidbody>().useGravity =true;
			STARTCOUNT = false;
		}
		// Range grows 4 per second up to 10, while gravity stays off and the collider acts as a
		// trigger.
		if(grow && lt.range < 10){
			lt.range += 4 * Time.deltaTime;
			GetComponent<Rigidbody>().useGravity = false;
			cool.isTrigger = true;
		}

	}
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "floor")
		{
			GetComponent<MeshRenderer>().enabled = false;
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().isKinematic = true;
			_1stcontact.Play();
			_1stcontactpt2.Play();
			StartCoroutine(second(secondrate));
}
	}
	IEnumerator second(float wait){
		yield return new WaitForSeconds(wait);
		_2stcontact.Play();
		StartCoroutine(third(thirdrate));
		lt.enabled = true;
		grow = true;
	}
	IEnumerator third(float wait){
		yield return new WaitForSeconds(wait);
		_3stcontact.Play();
	}
	IEnumerator waitfordeath(float wait){
		yield return new WaitForSeconds(wait);
		Destroy(this.gameObject);
	}
}
