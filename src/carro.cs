/*
 * Runs a car level: the life bar tracks life, zombie and monstro contact drains it, and death
 * reloads the current scene after 3 seconds. A timer fades a black canvas in after about a minute.
 * Hitting a passou object moves from carro1 or carro2 to the next scene. An ativarmonstro hit
 * spawns the monstro once and sets zombiescontrolcar.dont, which Start clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class carro : MonoBehaviour {

	public Image img;
	public float life;
	public Camera camer;
	public GameObject cv1;
    public CanvasGroup cv2;
	public Transform localcam;
	public Light lt;
	public CanvasGroup black;
	public float a;
	public GameObject monstro;
	public Transform mtlocal;
	bool canmt;
   
    Scene sc;

	void Start () {

		sc = SceneManager.GetActiveScene();
		zombiescontrolcar.dont = false;

        black = GameObject.FindGameObjectWithTag("pretolindo").GetComponent<CanvasGroup>();
	}
	
	void FixedUpdate () {
        // a grows 0.5 per second, so it passes 30 after about 60 seconds; from then on the black
        // canvas alpha rises 0.5 per second.
        a += Time.deltaTime * 0.5f;
        if (a > 30)
        {
            black.alpha += Time.deltaTime * 0.5f;
            black.gameObject.SetActive(true);
        }
        else
        {
            black.gameObject.SetActive(false);
        }
		// The bar is full at 500 life; for example, 250 life gives 0.5.
		img.fillAmount = life/500;
		if(life < 0)
		{
			lt.enabled = true;

			transform.rotation = localcam.transform.rotation;
			 
			cv1.SetActive(false);
			cv2.alpha += 0.5f * Time.deltaTime; 
			

			StartCoroutine(restart(3));
		}
		
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "zombie")
		{
			life -= 0.7f;

		}

        if (other.gameObject.tag == "passou" && sc.name == "carro1") {
		Application.LoadLevel("canvas2_test");		
		}
        if (other.gameObject.tag == "passou" && sc.name == "carro2") {
		Application.LoadLevel("canvas3_test 1");		
		}

		if(other.gameObject.tag == "ativarmonstro" && !canmt)
		{
			Instantiate(monstro,mtlocal.transform.position, mtlocal.transform.rotation);
			zombiescontrolcar.dont = true;
			canmt = true;
		}
	}

	void OnCollisionStay(Collision other)
	{
		if(other.gameObject.tag == "monstro")
		{
			// This runs every physics step of contact, so staying against the monstro drains life
			// far faster than zombie hits.
			life -= 2;

		}		
	}

    IEnumerator restart(float wait)
    {
        yield return new WaitForSeconds(wait);

        if (sc.name == "carro1") {
		Application.LoadLevel("carro1");
        }
        if (sc.name == "carro2") {
		Application.LoadLevel("carro2");
        }
    }
}
