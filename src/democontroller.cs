/*
 * Runs a timed survival round. It applies the saved quality and language, shows a minutes:seconds
 * timer, spawns zombies faster as minutes pass and ties rain to the player's z position. After 5
 * minutes it stops spawning and schedules the cut trigger. When the static triggerplayercut is
 * set, it plays a movie, pins the camera to the monster animation, then switches to the boss 4
 * seconds later. Setting terminou loads build index 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class democontroller : MonoBehaviour {

	// Use this for initialization
	public Transform[] locals;
	public GameObject zombie;
	public ParticleSystem rain;
	public Transform player;
	public AudioSource rainaud;
	bool can;
	float timer;
	public float timertoshow;
    public float timertoshowseconds;
	public GameObject cam;
	public GameObject lycan;
	public snowrot snowrot;
	float ttime;
	bool bosstime;
	public Text txt;
	public Animator objetivo;
	public Text objetivotxt;
	public static bool terminou;
    bool bosstimevideo;
    public string movie;
    bool videoplay;
	public GameObject animmonstrovindoebatendonaparede;
	bool animmonstro;
	public Transform camlocalanimmonster;
	public GameObject triggercut;
	public static bool triggerplayercut;
	bool stop;
	public GameObject music;
	bool count;

	public AudioSource zombaudsize;
	public static int zombaudsizecount;

	public GameObject block;
	bool monstrodontbug;
	public Material[] materials;
	public Shader diffuse;
	public Shader standard;

    void Start () {
		count = true;
		movie = "Middlebosscoming.mp4";
		can = true;
		terminou = false;
		zombaudsizecount = 0;

		Invoke("objetivosumir",4);



		if(configcontroller.lvlindex == 1)
        {

			cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = false;

			snowrot.enabled = false;

			// Changing the shader on these material assets affects every renderer that shares
			// them.
			for (int i = 0; i < materials.Length; i++)
            {
				materials[i].shader = diffuse;
            }
        }


		if(configcontroller.lvlindex == 2)
        {
			cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = false;
			snowrot.enabled = true;

			for (int i = 0; i < materials.Length; i++)
            {
				materials[i].shader = standard;
            }
		}

		if(configcontroller.lvlindex == 3)
        {
			cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = true;
			snowrot.enabled = true;
			for (int i = 0; i < materials.Length; i++)
            {
				materials[i].shader = standard;
            }
		}

		if(configcontroller.idiomindex ==1)
    	{
    		objetivotxt.text = "Sobreviva 5 minutos até Hank chegar";
    	}
    	else
    	{
    		objetivotxt.text = "Survive 5 minutes until Hank arrive.";
    	}
    }
	
	// Update is called once per frame
	void Update () {

		// Crowd volume is 0.3 for up to 2 zombies, then count over 10; for example, 5 zombies give
		// 0.5. The 10f keeps the division from truncating.
		if(zombaudsizecount <=2)
		{
			zombaudsize.volume = 0.3f;
		}
		else
		{
			zombaudsize.volume = (zombaudsizecount/10f);
		}
		if(count)
		{
		timer += Time.deltaTime;

		// For example, a timer of 125 gives 2 and 5, shown as 2:5 with no zero padding.
		timertoshow =(Mathf.Floor(timer/60));
        timertoshowseconds =(Mathf.Floor(timer%60));

		txt.text = timertoshow.ToString() + ":"+ timertoshowseconds.ToString();
		}

		if(player != null)
		{
			if(player.transform.position.z < 35)
			{
				rain.emissionRate = 0;
				rainaud.volume = 0.4f;
			}
			else
			{
				rain.emissionRate = 300;
				rainaud.volume = 1;
			}
		}

		// can stays false while a spawn Invoke is pending, and spawn sets it back, so at most one
		// spawn is queued.
		if(can == true && !bosstime  && !videoplay && !animmonstro && !stop)
		{
			if(Mathf.Floor(timer/60) < 2)
			{
				// The int overload excludes its maximum, so this delay is always 1 second.
				Invoke("spawn",Random.Range(1,2));
				can = false;
			}

			if(Mathf.Floor(timer/60) >= 2 && Mathf.Floor(timer/60) < 4 )
			{
				Invoke("spawn",Random.Range(1f,1.5f));
				can = false;
			}

			if(Mathf.Floor(timer/60) >= 4)
			{
				Invoke("spawn",Random.Range(0.5f,1));
				can = false;
			}
		}

		// Resetting timertoshow and clearing count stops the timer from recomputing it, so this
		// block runs only once.
		if (timertoshow >= 5) 
		{
			stop = true;
			Invoke ("trigger",15);
			timertoshow = 0;
			count = false;
			Destroy(music);

		}

        // The static flag is copied into local flags and cleared, so the video coroutine starts
        // once.
        if (triggerplayercut) 
		{
			bosstimevideo = true;
            videoplay = true;
            triggerplayercut = false;
        }

        if (bosstimevideo)
        {
			StartCoroutine(streamVideo(movie));
			bosstimevideo = false;
        }

		if(animmonstro)
		{
			// monstrodontbug makes the activation happen once, while the camera is pinned every
			// frame.
			if(!monstrodontbug)
			{
				animmonstrovindoebatendonaparede.SetActive(true);
				monstrodontbug = true;
			}
			cam.transform.position = camlocalanimmonster.transform.position;
		}

		if(bosstime)
		{
			animmonstro = false;
			lycan.SetActive(true);
			Movement.dontposforcuts = false;
			Destroy(animmonstrovindoebatendonaparede);
			block.SetActive(true);
		}

		if(terminou)
		{
			Application.LoadLevel(4);
		}
	}

	void spawn()
	{
			Instantiate(zombie, locals[Random.Range(0,2)].position, locals[Random.Range(0,2)].rotation);
			can= true;
	}

	void objetivosumir()
	{
		objetivo.enabled = true;
	}

	/// <summary>
	/// Ends the monster animation and sets bosstime, which Update then uses every frame to show the
	/// lycan and destroy the animation object.
	/// </summary>
	void dbosstime()
	{
		animmonstro = false;
		Movement.dontposforcuts = false;
		bosstime = true;
		 animmonstrovindoebatendonaparede.SetActive(false);
		 block.SetActive(true);
		 
	}
  IEnumerator streamVideo(string video){

    // After the movie call, the coroutine waits for the end of the frame, starts the monster
    // animation and schedules dbosstime in 4 seconds.
    Handheld.PlayFullScreenMovie(video, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFill);

	yield return new WaitForEndOfFrame();
	Debug.LogError("dd");
	videoplay = false;
	animmonstro = true;
	Invoke("dbosstime",4);
	 Movement.dontposforcuts = true;

 	}

	void trigger()
	{
		triggercut.SetActive(true);
	}


}
