using UnityEngine;

public class mynix : MonoBehaviour {
	public GameObject nix;
	// Use this for initialization
	void Start () {
		// Spawns a copy of nix at this object's position when the scene starts.
		Instantiate(nix, transform.position, transform.rotation);
	}
}
