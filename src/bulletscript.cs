/*
 * Moves a bullet forward each physics step and destroys it after 3 seconds, or on hitting a wall,
 * where it leaves a faisca effect. After touching a gordao it jitters randomly instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bulletscript : MonoBehaviour {
	
	Rigidbody rb;
	public float shootForce;
	public GameObject faisca;
	public Transform local;
	bool inverse;

	void Start () {
		
		rb = GetComponent<Rigidbody>();
		StartCoroutine(death(3));
		
	}
	void FixedUpdate () {
		// Speed is shootForce units per second. Once inverse is set, each step moves toward a
		// fresh random point in the unit sphere, so the bullet wanders.
		if(!inverse)
		transform.Translate( Vector3.forward * shootForce * Time.deltaTime);
		else
		transform.Translate(Random.insideUnitSphere * shootForce * Time.deltaTime);
	}

	IEnumerator death(float wait)
	{
		yield return new WaitForSeconds(wait);
		Destroy(this.gameObject);
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "wall")
		{
			Instantiate(faisca,local.transform.position,local.transform.rotation);
			Destroy(gameObject);
		}
		if(other.gameObject.tag == "gordao")
		{
			inverse = true;
		}
	}
}
