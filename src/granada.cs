/*
 * Explodes 2 s after it spawns and leaves a bum instance behind. Gravity stays off for the first
 * five frames, and hitting a zombie-tagged object makes it stick to that object's position.
 */
using UnityEngine;

public class granada : MonoBehaviour {

	public float speed, time;
	Rigidbody rb;
	public GameObject bum;

	public Transform reciptor;
	public bool follow;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();

		Invoke("Explosion",2f);

	}
	
	// Update is called once per frame
	void Update () {

		// Counts frames, not seconds.
		time++;
		if (!follow) {
		
			if (time < 5) {
			
				rb.useGravity = false;
			
			} else {
			
				rb.useGravity = true;
			
			}
		
		}
			
		// Unity's null check also reads true here once the followed object is destroyed, which
		// stops the following.
		if (follow && reciptor != null) {

			transform.position = reciptor.transform.position;

		}

	}

	void Explosion(){

		Instantiate (bum, transform.position, bum.transform.rotation);
		Destroy (this.gameObject);
	}

	void OnCollisionEnter (Collision other){
	
		if (other.gameObject.tag == "zombie") {
		
			reciptor = other.transform;
			follow = true;
		
		}
	}

}
