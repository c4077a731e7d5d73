/*
 * Runs a three-wave survival timer. Each fixed step it counts down the active wave and shows the
 * time left in timer2. Between waves it sets Stop, which blocks spawning while a scream and a
 * second track play. Wave one lasts 60 s, wave two 120 s with nv2 on, and wave three 180 s with
 * nv2 and nv3 on, with a 10 s pause after each of the first two. The shared flags sw, tw and Stop
 * pick the branch, and later blocks in a step overwrite earlier writes; after wave three an 8 s
 * countdown loads the final scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ControladorSurvive : MonoBehaviour {


public Transform[] pontos;
public GameObject zombies, MONS;
public bool can;
public Text timer2;
public float tm1,StopTempo,StopTempo2,StopFinal,segs,segs2,segs3,FinalSceneChange;
public bool sw,Stop,tw,finalScene;
/// <summary>
/// Holds Stop's value from the previous step, so the start of a pause shows up as a change from
/// false to true.
/// </summary>
bool stopped;
public GameObject nv2,nv3;
public AudioSource scream,music,music2;


	// Use this for initialization
	void Start () {

		can = true;
		tm1 = 0;
		nv2.SetActive (false);
		nv3.SetActive (false);
		sw = false;
		tw = false;
		finalScene = false;
		segs = 60f;
		segs2 = 120f;
		segs3 = 180f;
		Stop = false;
		StopTempo = 10f;
		StopTempo2 = 10f;
		StopFinal = 15f;
		FinalSceneChange = 8f;
		music.volume = 0.6f;
		music2.volume = 0.6f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// segs keeps falling after wave one ends, so the segs <= 0 branch below runs on every
		// later step and sets Stop and sw again each time.
		segs -= Time.deltaTime;
		tm1 += Time.deltaTime;
		
		if(Time.timeScale < 1){
			
			timer2.enabled = false;
		}
		
		if(Time.timeScale == 1){
			
			timer2.enabled = true;
		}
		
		if (Stop) {
			
			can = false;
			// The scream and music start once, when a pause begins, and are not restarted.
			if (!stopped) {
				scream.Play ();
				music2.Play ();
			}
			
		}
		stopped = Stop;
		
		if (segs >= 0 && !sw) {
		
			timer2.text = "Time left: " + segs.ToString ("F2") + " secs";
			timer2.color = Color.white;
			
		} else if (segs <= 0) {
			
			timer2.text = "Are you Scared?";
			music.volume -= 0.001f;
			timer2.color = Color.red;
			StopTempo -= Time.deltaTime;
			Stop = true;
			sw = true;
			
		} 
		
		// This runs after the wave-one branch has set Stop. Once the 10 s pause is spent it clears
		// Stop in the same step, so the wave-two check sees Stop as false.
		if (StopTempo <= 0f) {
			
			Stop = false;
			
		}

		if (StopTempo2 <= 0f) {
			
			Stop = false;
			
		}
		
		if (segs2 >= 0 && sw == true && Stop == false){
			
			can = true;
			nv2.SetActive (true);
			segs2 -= Time.deltaTime;
			timer2.color = Color.white;
			timer2.text = "Time left: " + segs2.ToString ("F2") + " secs";
			
		} else if (segs2 <= 0) {
			
			timer2.text = "Is that your best? Fight, soldier";
			timer2.color = Color.red;
			StopTempo2 -= Time.deltaTime;
			
			// Only during the pause: the third wave keeps nv2 on.
			if (StopTempo2 > 0f)
				nv2.SetActive (false);
			
			sw = false;
			tw = true;
			Stop = true;
			
		}
		
		// The third wave starts only after the second pause has fully elapsed.
		if (segs3 >= 0 && tw && StopTempo2 <= 0f){
			
			can = true;
			nv2.SetActive (true);
			nv3.SetActive (true);
			segs3 -= Time.deltaTime;
			timer2.color = Color.white;
			timer2.text = "Time left: " + segs3.ToString ("F2") + " secs";
			
		} else if (segs3 <= 0) {
			
			timer2.text = "Very well...";
			finalScene = true;
			timer2.color = Color.red;

			nv2.SetActive (false);
			nv3.SetActive (false);

			StopFinal -= Time.deltaTime;
			
			sw = false;
			tw = false;
			Stop = true;
			
		} 
		
		
		if (finalScene == true) {
			FinalSceneChange -= Time.deltaTime;
		}
		if (FinalSceneChange < 0) {
			Application.LoadLevel ("canvas_FinalSurvivor");
		}


		// The spawn chance per step is 1 in 4 here, then 1 in 6, then 6 of 7 positions, about 1 in
		// 28 overall. A position roll of 6 spawns nothing, so only spawn points 0 to 5 are used.
		int random = Random.Range (0,4);
		if (random >= 3 && can == true) {

			StartCoroutine (liberate (2f));

			int random2 = Random.Range (0,6);

			if (random2 > 4) {
			
				int randomPos = Random.Range (0,7);
				
				if (randomPos == 0) {
					
					Instantiate (zombies, pontos [0].transform.position, Quaternion.identity);
					
				} else if (randomPos == 1) {
					
					Instantiate (zombies, pontos [1].transform.position, Quaternion.identity);
					
				} else if (randomPos == 2) {
					
					Instantiate (zombies, pontos [2].transform.position, Quaternion.identity);
					
				} else if (randomPos == 3) {
					
					Instantiate (zombies, pontos [3].transform.position, Quaternion.identity);
					
				} else if (randomPos == 4) {
					
					Instantiate (zombies, pontos [4].transform.position, Quaternion.identity);
					
				} else if (randomPos == 5) {
					
					Instantiate (zombies, pontos [5].transform.position, Quaternion.identity);
					
				}
			
			
			}

		}			

	}

	/// <summary>
	/// Sets can back to true after the delay; a new one starts on each roll that passes.
	/// </summary>
	IEnumerator liberate (float wait) {
		
		yield return new WaitForSeconds (wait);

		can = true;

	}

}
