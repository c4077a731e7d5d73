/*
 * When a collider tagged wild enters this trigger, shows the wild object and hides this object's
 * own mesh.
 */
using UnityEngine;
using UnityEngine.UI;

public class burnbitch : MonoBehaviour {

	public GameObject wild;
	public MeshRenderer master;

	// Use this for initialization
	void Start () {
		master = GetComponent<MeshRenderer>();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "wild")
		{
		wild.SetActive(true);	
		master.enabled = false;
		}
	}
}
