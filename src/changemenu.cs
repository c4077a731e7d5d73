using UnityEngine;

public class changemenu : MonoBehaviour {

	// Use this for initialization
	float time1;

	void Start () 
	{
		time1 = 0;
		// Forces fullscreen at the current resolution before the intro plays.
		Screen.SetResolution(Screen.width, Screen.height, true);
			Screen.fullScreen = true;
	}
	
	// Update is called once per frame
	void Update () {

		Debug.Log (Screen.width);
		Debug.Log (Screen.height);
		time1+= Time.deltaTime;
		// After seven seconds the menu loads; Update keeps calling LoadLevel until the scene
		// switches.
		if(time1 >= 7)
		{
		Application.LoadLevel("menu");	
		}
	}
}
