using UnityEngine;

public class broke : MonoBehaviour {


	public GameObject quebrado;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// When hit by an object tagged "bum", this object is replaced by the quebrado prefab at the
	/// same position and rotation.
	/// </summary>
	void OnCollisionEnter (Collision other){

		if (other.gameObject.tag == "bum") {
		
			Instantiate (quebrado, transform.position, transform.rotation);
			Destroy (this.gameObject);

		}

	}

	}
