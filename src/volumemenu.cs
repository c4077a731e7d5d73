using UnityEngine;

public class volumemenu : MonoBehaviour {
	public AudioSource som1;
	// Use this for initialization
	void Start () {
		som1.volume = 0;
	}
	
	void FixedUpdate () {
		// Fades the menu music in by 0.005 per physics step until it reaches full volume.
		som1.volume += 0.005f;
	}
}
