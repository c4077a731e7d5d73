/*
 * Aims a gun mount from the cross-platform axes and fires bullets from a 30-round magazine. Each
 * shot has a cooldown and a chance of brief slow motion, and an empty magazine starts a timed
 * reload that fills a bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;



public class playerinthecarside : MonoBehaviour {
	public GameObject bullet;
	public Transform cano;
	public float turnSpeed;
	private float rotationY;
	private float rotationX;
	bool can;
	public float umprate;
	public int[] pentes;
	public bool[] tocomarma;
	public Animator cam;
	public Transform caminit;
	public float shakeAmount;
	public float shakeTimer;
	public float decreaseFactor;
	public ParticleSystem fire;
	public Image img;
	public AudioClip[] audiosaux;
	public AudioSource audiaux;
	public float[] directions;
	public float rotspeed;
	void Start () {
		can = true;
		tocomarma[0] = true;
		audiaux = GetComponent<AudioSource>();
	}
	void FixedUpdate () {
		//Turn_On_Cano
			rotationY += CrossPlatformInputManager.GetAxis("Vertical") * turnSpeed;
			rotationX += CrossPlatformInputManager.GetAxis("Horizontal") * turnSpeed;
			// Axis input accumulates and is clamped to directions[0..1] vertically and
			// directions[2..3] horizontally, then scaled by rotspeed into the local X angle
			// (negated) and Y angle.
			rotationY = Mathf.Clamp(rotationY, directions[0], directions[1]);
			transform.localEulerAngles = new Vector3(-rotationY * rotspeed, transform.localEulerAngles.y, transform.localEulerAngles.z);
			rotationX = Mathf.Clamp(rotationX, directions[2], directions[3]);
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotationX * rotspeed, transform.localEulerAngles.z);
		//Fire_Controller
			if(CrossPlatformInputManager.GetButton("Fire") && can && tocomarma[0] && pentes[0] > 0 || Input.GetKey(KeyCode.B) && can && tocomarma[0] && pentes[0] >0 ){
				int sort = UnityEngine.Random.Range(0,20);
				cam.SetBool("shake",true);
				audiaux.PlayOneShot(audiosaux[0]);
				// Range(0,20) gives 0 to 19, so values 0 and 1 make a 1 in 10 chance of slow
				// motion per shot.
				if(sort < 2)
					Slowmo();
				can = false;
					Instantiate(bullet, cano.transform.position, cano.transform.rotation);
					StartCoroutine(Returntofire(umprate));
					pentes[0] -= 1;
					fire.Emit(1);
			}
			else if(!CrossPlatformInputManager.GetButton("Fire") && !Input.GetKey(KeyCode.B)){
				cam.SetBool("shake", false);
			}
			if(pentes[0] == 0){
				img.fillAmount = 0;
				// -1 marks a reload in progress, so this block runs once per empty magazine.
				pentes[0] = -1;
				StartCoroutine(Reload(1f));
			}
			if(pentes[0] == -1){
				// The bar gains 1 per second and is full when the 1 s reload ends.
				img.fillAmount += 1*Time.deltaTime;
			}
	}
	//Efeito_De_Camera
	void Shake(float ShakeCamera, float shakeDur){
		shakeAmount = ShakeCamera;
		shakeTimer = shakeDur;
	}
	//Time_Slow
	void Slowmo(){
		Time.timeScale = 0.5f;
		audiaux.pitch = 0.4f;
		// WaitForSeconds uses scaled time, so at a 0.5 time scale this 0.5 s wait lasts about 1
		// real second.
		StartCoroutine(backtonormal(0.5f));
	}
	IEnumerator backtonormal(float wait){
		yield return new WaitForSeconds(wait);
		// A pause set during the slow motion keeps its own time scale.
		if(Time.timeScale == 0.5f)
			Time.timeScale = 1;
		audiaux.pitch = 1;
	}
	IEnumerator Returntofire(float wait){
		yield return new WaitForSeconds(wait);
		can = true;
	}
	IEnumerator Reload(float wait){
		yield return new WaitForSeconds(wait);
		// The magazine refills only if tocomarma[0] still holds; otherwise pentes[0] stays at -1.
		if(tocomarma[0])
		pentes[0] = 30;
	}
}
