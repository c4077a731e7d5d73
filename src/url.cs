using UnityEngine;

public class url : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Opens the social pages in the platform browser.
	/// </summary>
	public void loadfacebook(){
		Application.OpenURL("https://www.facebook.com/examplestudio/");
	}
	public void loadinstagram(){
		Application.OpenURL("https://www.instagram.com/examplestudio/?hl=pt-br");
	}
	public void loadtwitter(){
		Application.OpenURL("https://www.twitter.com/examplestudio");
	}
}
