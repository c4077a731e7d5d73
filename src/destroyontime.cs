using UnityEngine;

public class destroyontime : MonoBehaviour {

	// Use this for initialization
	
	public float time;
    void Start () {
		// Object is destroyed time seconds after it starts.
		Destroy(gameObject,time);
	}
}
