/*
 * Pushes a rock down hard each physics step and turns on its sphere collider after one second. On
 * touching floor or wall it spawns bum in its place and destroys itself.
 */
using UnityEngine;

public class rockfallbossatk : MonoBehaviour {
	Rigidbody rb;
	public GameObject bum;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		Invoke("activecoll",1f);
	}

	void FixedUpdate () {
		rb.AddForce(Vector3.down * 5000 * 10);

	}

	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "floor" || other.gameObject.tag == "wall")
		{
			Instantiate(bum, transform.position, bum.transform.rotation);
			Destroy(gameObject);
		}
	}
	void activecoll(){
		GetComponent<SphereCollider>().enabled = true;
	}

}
