using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class deumacem : MonoBehaviour {

	// Use this for initialization
	public float temp;
	public GameObject vemaqui;
	Scene sc;
	public Image load;
	void Start () {

		sc = SceneManager.GetActiveScene();
		temp = 0;
		vemaqui.SetActive(false);

		load = GameObject.FindGameObjectWithTag("esperando").GetComponent<Image>();
	}
	
	void FixedUpdate () {
		temp += Time.deltaTime;

		// Each test scene has its own wait: 50, 250 or 450 seconds fill the bar and then show
		// vemaqui.
		if(sc.name == "test")
		{
			load.fillAmount = temp / 50;
		}
		if(sc.name == "test 2")
		{
			load.fillAmount = temp / 250;
		}
		if(sc.name == "test 3")
		{
			load.fillAmount = temp / 450;
		}


		if(temp >= 50 && sc.name == "test")
		{
			vemaqui.SetActive(true);
		}
		else if(temp >= 250 && sc.name == "test 2")
		{
			vemaqui.SetActive(true);
		}
		else if(temp >= 450 && sc.name == "test 3")
		{
			vemaqui.SetActive(true);
		}


	}
}
