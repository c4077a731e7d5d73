/*
 * A main menu whose panel index picks both the visible canvas group and the camera pose. Each
 * frame it starts one-step fadeOut and fadeIn coroutines on the shared Fade, so the other groups
 * fade out first. The chosen group fades in only once they read exactly zero. Button handlers set
 * panel, and panels 3 and 4 fade everything, turn on four lights, then load the story or survival
 * scene. The camera eases toward camPos[panel] and camRot[panel], so both lists need at least five
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuBehaviour : MonoBehaviour {

	public List <CanvasGroup> cgs = new List<CanvasGroup>();
	public Fade fade;
	public List <Vector3> camPos = new List<Vector3>();
	public List <Vector3> camRot = new List<Vector3>();
	public int panel;
	public Light Farol_L, Farol_R, Farol_L2, Farol_R2;
	public float aux_Farol;
	public bool Ready_aux;
	public bool aux_History, aux_Survival;
	public AudioSource Engine;

	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1;
		Farol_L.enabled = false;
		Farol_R.enabled = false;
		Farol_L2.enabled = false;
		Farol_R2.enabled = false;
		// A 3 s countdown for panels 3 and 4. The lights come on once it drops below 2 (after 1
		// s), and the scene loads once it drops below 0 (after 3 s).
		aux_Farol = 3f;
		Ready_aux = false;
		aux_History = false;
		aux_Survival = false;

		Screen.SetResolution (1920, 1080, true);

	}
	
	// Update is called once per frame
	void Update () {
		
		if (aux_Farol <= 0) {
			
			Ready_aux = true;
		}
		if (panel == 0) {
			
			StartCoroutine (fade.fadeOut (cgs [1]));
			StartCoroutine (fade.fadeOut (cgs [2]));
			
			if (cgs [1].alpha == 0 && cgs [2].alpha == 0) {
				
				StartCoroutine (fade.fadeIn (cgs [0]));
			}
		}
		
		if (panel == 1) {
			
			StartCoroutine (fade.fadeOut (cgs [0]));
			StartCoroutine (fade.fadeOut (cgs [2]));
			
			if (cgs [0].alpha == 0 && cgs [2].alpha == 0) {
				
				StartCoroutine (fade.fadeIn (cgs [1]));
			}
		}
		
		if (panel == 2) {
			
			StartCoroutine (fade.fadeOut (cgs [0]));
			StartCoroutine (fade.fadeOut (cgs [1]));
			
			if (cgs [0].alpha == 0 && cgs [1].alpha == 0) {
				
				StartCoroutine (fade.fadeIn (cgs [2]));
			}
		}
		
		if (panel == 3) {
			
			StartCoroutine (fade.fadeOut (cgs [0]));
			StartCoroutine (fade.fadeOut (cgs [1]));
			StartCoroutine (fade.fadeOut (cgs [2]));
			
			// Only groups 0 and 1 are checked, so group 2 need not reach zero before the countdown
			// runs.
			if (cgs [0].alpha == 0 && cgs [1].alpha == 0) {
				
				aux_Farol -= Time.deltaTime;
				fade.changeScene = true;
				fade.activeFade = true;
				
				if (aux_Farol < 2) {
					
					Farol_L.enabled = true;
					Farol_R.enabled = true;
					Farol_L2.enabled = true;
					Farol_R2.enabled = true;
				}
				
				if (aux_Farol < 0) {
					
					Application.LoadLevel ("canvas1_test");
				}
			}
		}
		
		if (panel == 4) {
			
			StartCoroutine (fade.fadeOut (cgs [0]));
			StartCoroutine (fade.fadeOut (cgs [1]));
			StartCoroutine (fade.fadeOut (cgs [2]));
			
			if (cgs [0].alpha == 0 && cgs [1].alpha == 0) {
				
				aux_Farol -= Time.deltaTime;
				fade.changeScene2 = true;
				fade.activeFade = true;
				
				if (aux_Farol < 2) {
					Farol_L.enabled = true;
					Farol_R.enabled = true;
					Farol_L2.enabled = true;
					Farol_R2.enabled = true;
				}
				
				if (aux_Farol < 0) {
					
					Application.LoadLevel ("canvas_Survivor");
				}
			}
		}
		
		// Each frame closes 2.5 × deltaTime of the remaining gap, about 4% per frame at 60 fps.
		// The camera eases in rather than arriving in a fixed time.
		transform.position = Vector3.Lerp (transform.position, camPos [panel], 2.5f * Time.deltaTime);
		transform.localEulerAngles = Vector3.Lerp (transform.localEulerAngles, camRot [panel], 2.5f * Time.deltaTime);
	}
	
	public void toMenu(){
		
		panel = 0;
	}
	
	public void toCredit(){
		
		panel = 1;
	}
	
	public void toPlay(){
		
		panel = 2;
	}
	
	public void toHistory(){
		
		panel = 3;
		// Destroys the three objects referenced by Fade before the scene change starts.
		Destroy (fade.a);
		Destroy (fade.b);
		Destroy (fade.c);
		aux_History = true;
		Engine.Play ();
	}
	
	public void toSurvival(){
		
		panel = 4;
		Destroy (fade.a);
		Destroy (fade.b);
		Destroy (fade.c);
		aux_Survival = true;
		Engine.Play ();
	}
	
	public void sumirMensagemInicial(){
		
		fade.sumir = true;
	}
}
