/*
 * Plays a random gore sound on spawn and sinks the corpse body slowly. After 10 seconds it
 * destroys the corpse, with a 3 in 35 chance of dropping one of the first two perks 12 units
 * above.
 */
using UnityEngine;

public class deadzombie : MonoBehaviour {
	public GameObject[] deadsp;
	public AudioClip[] gore;
	bool dow;
	public Transform l;
	public AudioSource aud;
	public GameObject[] perks;
	public Animator anim;
	public Transform body;

	void Start () {
		Invoke("Down",10);
		aud = GetComponent<AudioSource>();
		aud.PlayOneShot(gore[Random.Range(0,4)]);
		// The two deadbum clones skip the random death animation choice, which is 1 to 5 for every
		// other corpse.
		if(gameObject.name != "deadbum(Clone)" && gameObject.name != "deadbum2(Clone)")
		{
		anim.SetInteger("choice",Random.Range(1,6));
		}
	}
	
	void Update () {
		body.transform.Translate(Vector3.down * 0.005f);

		if(dow)
        {
		int b = Random.Range(0, 7);
		int c = Random.Range(0, 35);

		if(c < 3)
		{
			Instantiate(perks[Random.Range(0,2)], 
			new Vector3 (transform.position.x ,transform.position.y + 12,transform.position.z), transform.rotation);
		} 
		  dow = false;
		  Destroy(gameObject);
        }
	}

	void Down()
	{
		dow = true;
	}
}
