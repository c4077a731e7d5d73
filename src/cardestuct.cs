/*
 * Starts with 10 life and loses 1 per collision with a bala-tagged object, so 10 hits destroy it.
 * At 0 it spawns the dead and bum prefabs, then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class cardestuct : MonoBehaviour {

	// Use this for initialization
	public GameObject dead;
	float life;
	public  GameObject bum;


	void Start () {
		life = 10;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(life <= 0){
		Instantiate(dead, transform.position, transform.rotation);
		Instantiate(bum, transform.position, bum.transform.rotation);
		Destroy(this.gameObject);
		}
	}

    void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "bala"){
			
			life -=1;
		}
	}
}
