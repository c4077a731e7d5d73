/*
 * Runs a player character: it reads keyboard and cross-platform input, moves a Rigidbody, fires
 * one of two weapons, throws grenades and molotovs, and shows life, ammo and cooldowns on UI fill
 * images. Update handles the rotation toggle and grenade throws, and it records molotov presses.
 * FixedUpdate does movement, animation, shooting, reloading and the death sequence. Flags such as
 * can, can2, cangranada and tonobum are cleared when an action starts and set again by coroutines
 * or Invoke callbacks after fixed delays. Collisions change life, grenade count and the held
 * weapon, and the static fields expose state to other scripts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Movement : MonoBehaviour {
	public float velocity;
	public Vector3 multiplayer;
	public Vector3 multiplayerrotation;
	public Vector3 othgermultiplayer;
	public Transform cano;
    public Transform[] cano12;
	private Rigidbody rb;
	public GameObject bala;
	private bool can;
	public bool can2;
	/// <summary>
	/// Seconds between shots for each weapon, passed to Returntofire.
	/// </summary>
	public float umprate, shotgunrate;
	/// <summary>
	/// Rounds per weapon: index 0 is the automatic (refilled to 30) and index 1 the shotgun
	/// (refilled to 8). A value of -1 marks a reload in progress, so the empty check runs once.
	/// </summary>
	public int[] pentes;
	/// <summary>
	/// Index 0 means the automatic is held and index 1 the shotgun; weapon pickups keep these in
	/// step with automatic and shotgun.
	/// </summary>
	public bool[] tocomarma;
	public Transform mol;
	private bool lockstates;
	private bool molotovpress;
	public Transform cam, localcam;
	public Animator anim;
	public ParticleSystem fire, fire2;
	private AudioSource audi;
	public AudioClip[] audios;
	private bool canreloadaudio;
	public Image img;
	private float life;
	public Image bar;
	public int fps;
	public int lastFPS;
	private float timeA;
	public Animator death;
	public Camera camer;
	public GameObject cv1, cv4;
	public CanvasGroup cv2;
	public GameObject molotov;
	private Scene sc;
	public Image molotovcontorno;
    public static bool Restart_;
    public Canvas Canvas_Morte;
	public GameObject granada;
	public Transform granadacano;
	private bool cangranada;
	public GameObject reloadpopu;
	public GameObject dead;
	/// <summary>
	/// 1 faces the movement direction and 0 faces the opposite way; C or the "lock" button switches
	/// it.
	/// </summary>
	private int rotchangecontrol;
	private int granadecount;
	public Image granadescountshow;
    public Animator animgun;
	public static float lifeaux;
	public static bool dontposforcuts;
	private bool leveibum;
	private bool tonobum;
	public static bool lockscore;
	public bool automatic,shotgun;
	public BoxCollider[] boxes;
	public ParticleSystem queimadinho;
	public GameObject deadaud;
	public GameObject fadedead;
	public GameObject[] audstodesactvatewhendead;
	public Canvas bosscanvas;
	// Use this for initialization
	void Awake () {
		rb = GetComponent<Rigidbody> ();
		can = true;
		can2 = true;
		// Requires tocomarma to have an element assigned, and FixedUpdate also reads pentes[0] and
		// pentes[1].
		tocomarma [0] = true;
		audi = GetComponent<AudioSource> ();
		canreloadaudio = true;
		life = 500;
		lifeaux = 500;
        Restart_ = false;
        sc = SceneManager.GetActiveScene ();
		StartCoroutine (Returntofire(umprate));
		Screen.SetResolution (1920, 1080, true);
		cangranada = true;
		rotchangecontrol = 1;
		automatic = true;
		granadecount = 6;
		lockscore = false;
        animgun.enabled = false;
	}
	void Update () {
		// && binds tighter than ||, so each input is paired with the state test, and the else-if
		// stops one press from toggling twice.
		if(Input.GetKeyDown (KeyCode.C) && rotchangecontrol == 0 || CrossPlatformInputManager.GetButtonDown("lock") && rotchangecontrol == 0){
			rotchangecontrol = 1;
		}
		else if(Input.GetKeyDown (KeyCode.C) && rotchangecontrol == 1 || CrossPlatformInputManager.GetButtonDown("lock") && rotchangecontrol == 1){
			rotchangecontrol = 0;
		}
		// Timings after a throw: camera shake starts at 2 s, throwing is allowed again at 3 s, and
		// bumtonormal runs at 4 s.
		if (CrossPlatformInputManager.GetButtonDown ("bum") && cangranada && granadecount > 0 || Input.GetKeyDown(KeyCode.T) && cangranada && granadecount > 0) {
			Instantiate (granada, granadacano.transform.position, granadacano.transform.rotation);
			Invoke ("granadatonormal", 3);
			granadecount--;
			Invoke ("bumtonormal", 4);
			Invoke ("bumnow", 2);
			cangranada = false;
		}
		// A press is kept for the next physics step, which may not come in the frame of the press.
		if (CrossPlatformInputManager.GetButtonDown ("molotov") || Input.GetKeyDown(KeyCode.N)) {
			molotovpress = true;
		}
	}
	void FixedUpdate () {
		lifeaux = life;
		// After a throw the molotov contour refills at 0.15 per second, so after the 7 s cooldown
		// it has reached 1.05 and is full.
		if (molotovpress && can2) {
			Instantiate (molotov, mol.transform.position, mol.transform.rotation);
			can2 = false;
			audi.PlayOneShot (audios [2]);
			StartCoroutine (backtonormalmolotov (7));
			molotovcontorno.fillAmount = 0;
		}
		// Cleared every step, so a press made while can2 is false is dropped, not queued.
		molotovpress = false;
		if (can2 == false) {
			molotovcontorno.fillAmount += 0.15f * Time.deltaTime;
		}
		float moveHorizontal = CrossPlatformInputManager.GetAxis ("Horizontal");
		float moveVertical = CrossPlatformInputManager.GetAxis ("Vertical");
		// Life is on a 0 to 500 scale, so 250 life gives a half bar.
		bar.fillAmount = life / 500;
		granadescountshow.fillAmount = granadecount / 6f;
		// Picks the "speed" parameter from the axis values against a 0.2 threshold. For example,
		// h=0.5 and v=0.1 take the second branch, so speed is 0.5.
		if (moveHorizontal > 0.2f && moveVertical > 0.2f) {
			anim.SetFloat ("speed", (moveHorizontal + moveVertical) / 2);
			cam.GetComponent<Animator> ().SetBool ("walk",true);
		} else if (moveHorizontal > 0.2f && moveVertical < 0.2f) {
			anim.SetFloat ("speed", moveHorizontal);
			cam.GetComponent<Animator> ().SetBool ("walk",true);
		} else if(moveHorizontal < 0.2f && moveVertical < 0.2f) {
			anim.SetFloat ("speed", moveVertical * -1);
			cam.GetComponent<Animator> ().SetBool ("walk",true);
		} else if(moveHorizontal < 0.2f && moveVertical > 0.2f) {
			anim.SetFloat ("speed", moveVertical);
			cam.GetComponent<Animator> ().SetBool ("walk",true);
		} else if(moveHorizontal < 0.2f && moveVertical < 0.2f) {
			anim.SetFloat ("speed", (moveHorizontal) * -1);
			cam.GetComponent<Animator> ().SetBool ("walk",true);
		}else {
			anim.SetFloat ("speed", 0);
			cam.GetComponent<Animator> ().SetBool ("walk",false);
		}
		if(moveHorizontal == 0 && moveVertical == 0){
			cam.GetComponent<Animator> ().SetBool ("walk",false);
		}
		// Moving left with little vertical input overrides speed to 1.
		if((moveHorizontal < 0 && moveVertical < 0.2f) && moveVertical > -0.2f){
			anim.SetFloat ("speed",1);
		}
		// Runs on every physics step while life is zero or below. It freezes the body, raises
		// lockscore and schedules Restart 12 s later.
		if (life <= 0) {
            deadaud.SetActive(true);
            anim.SetBool ("dead", true);
            animgun.SetBool ("dead", true);
            rb.isKinematic = true;
            fadedead.SetActive(true);
            Invoke ("Restart", 12);
			if(Application.loadedLevelName == "DEMO"){
				bosscanvas.gameObject.SetActive(false);
			}
			lockscore = true;
			for (int i = 0; i < audstodesactvatewhendead.Length; i++) {
				audstodesactvatewhendead[i].SetActive(false);
			}
		}
		if (dontposforcuts == false) {
			cam.transform.position = localcam.transform.position;
		}
		// Firing repeats while the button is held. Each shot clears can, and Returntofire restores
		// it after the weapon's rate.
		if ((CrossPlatformInputManager.GetButton("Fire") && can && life > 0)|| Input.GetKey(KeyCode.B) && can && life > 0) {
			if (automatic == true && tocomarma [0] && pentes [0] > 0) {
				// Range over ints returns 0 to 84, so slow motion triggers on 2 shots in 85. The
				// shotgun's chance is 8 in 35.
				int sort = UnityEngine.Random.Range (0, 85);
				audi.PlayOneShot (audios [0]);
				if (sort < 2) {
					Slowmo ();
				}
				can = false;
				Instantiate (bala, cano.transform.position, cano.transform.rotation);
				StartCoroutine (Returntofire (umprate));
				pentes [0]--;
				fire.Emit (1);
				// The ammo image shows rounds over 30, so 15 rounds fill it halfway.
				img.fillAmount = pentes[0] / 30f;
                animgun.SetTrigger ("aut");
			}
			if (shotgun == true && tocomarma [1] && pentes [1] > 0) {
				int sort = UnityEngine.Random.Range (0, 35);
				audi.PlayOneShot (audios [3]);
				if (sort < 8) {
					Slowmo ();
				}
				can = false;
                // One bullet spawns at each cano12 transform, but the shot uses only one round.
                for (int i = 0; i < cano12.Length; i++) {
					Instantiate (bala, cano12[i].transform.position, cano12[i].transform.rotation);
				}
				StartCoroutine (Returntofire (shotgunrate));
				pentes [1]--;
				fire2.Emit (1);
				img.fillAmount = pentes[1] / 8f;
                animgun.SetTrigger ("12");
			}
		}
		// Setting -1 makes this start a single 3 s Reload. The image refills at 0.5 per second, so
		// it is full after 2 s.
		if(pentes[0] == 0){
			img.fillAmount = 0;
			pentes[0] = -1;
			lockstates = true;
			StartCoroutine (Reload (3));
			// canreloadaudio limits the reload sound to once per reload until Reload resets it.
			if(canreloadaudio == true){
				audi.PlayOneShot (audios [1]);
				canreloadaudio = false;
			}
		}
		if (pentes[0] == -1) {
			img.fillAmount += 0.5f * Time.deltaTime;
			reloadpopu.SetActive (true);
		}
		if(pentes[1] == 0){
			img.fillAmount = 0;
			pentes[1] = -1;
			lockstates = true;
			// The shotgun's image refills at 0.25 per second, so it is full after 4 s of the 4.5 s
			// reload.
			StartCoroutine (Reload (4.5f));
			if(canreloadaudio == true){
				audi.PlayOneShot (audios [4]);
				canreloadaudio = false;
			}
		}
		if (pentes[1] == -1) {
			img.fillAmount += 0.25f * Time.deltaTime;
			reloadpopu.SetActive (true);
		}
		if (tonobum== false && life>0) {
			// Horizontal input drives -z and Vertical drives x, with a constant -0.3 on y. The
			// result is scaled by velocity and written directly as the Rigidbody velocity.
			multiplayer.z = -CrossPlatformInputManager.GetAxis ("Horizontal");
			multiplayer.y = -0.3f;
			multiplayer.x = CrossPlatformInputManager.GetAxis ("Vertical");
			// The 0.001 offsets keep the LookRotation vector non-zero when both axes are zero.
			multiplayerrotation.z = CrossPlatformInputManager.GetAxis ("Horizontal")+0.001f;
			multiplayerrotation.x = -CrossPlatformInputManager.GetAxis ("Vertical") -0.001f;
			multiplayerrotation.y = 0;
			othgermultiplayer = multiplayer * velocity;
			rb.velocity = othgermultiplayer;
		}
		// leveibum is set by a "bum" collision and consumed here. Movement stays frozen until
		// bumtonormal runs 2 s later.
		if (leveibum == true) {
			Invoke ("bumtonormal",2);
			anim.SetBool ("bum",true);
			tonobum = true;
			leveibum = false;
		}
		if(tonobum == true){
			rb.isKinematic = true;
			cam.GetComponent<Animator> ().SetBool ("shake", true);
		}
		if (rotchangecontrol == 0) {
			transform.rotation = Quaternion.LookRotation (-multiplayerrotation);
		} else if (rotchangecontrol == 1) {
			transform.rotation = Quaternion.LookRotation (multiplayerrotation);
		}
	}
	IEnumerator Returntofire(float wait){
		yield return new WaitForSeconds (wait);
		can = true;
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so slow motion lengthens the reload. The wait refills only
	/// the weapon currently held and clears lockstates, so pickups work again.
	/// </summary>
	IEnumerator Reload(float wait){
		yield return new WaitForSeconds (wait);
		lockstates = false;
		canreloadaudio = true;
		img.color = new Color (0.57f, 0.06f, 0.06f);
		reloadpopu.SetActive (false);
		if(tocomarma[0] == true)
		pentes [0] = 30;
		if(tocomarma[1] == true)
			pentes [1] = 8;
	}
	void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "triggercut") {
			// Sets democontroller.triggerplayercut and removes the trigger, so it fires only once.
			democontroller.triggerplayercut = true;
			Destroy (other.gameObject);
		}
		if (other.gameObject.tag == "passadordenivel1" && sc.name == "test") {
			SceneManager.LoadScene ("canvas1_car");
		}
		if (other.gameObject.tag == "passadordenivel1" && sc.name == "test 2") {
			SceneManager.LoadScene ("canvas2_car");
		}
		if (other.gameObject.tag == "passadordenivel1" && sc.name == "test 3") {
			SceneManager.LoadScene ("final");
		}
		if (other.gameObject.tag == "bum") {
			life = life - 10;
            leveibum = true;
			queimadinho.Play ();
			Invoke ("queimajesus",5);
		}
		if (other.gameObject.tag == "bossatk" || other.gameObject.tag == "gordao") {
			life = life - 40;
		}
		if (other.gameObject.tag == "lifebox") {
			// Life is capped at 500, so 490 becomes 500.
			life = Mathf.Min (life + 20, 500);
			Destroy (other.gameObject);
		}
		if (other.gameObject.tag == "granadebox") {
			Destroy (other.gameObject);
			// The count never exceeds 6: 2 becomes 5, while 4 becomes 6.
			if (granadecount >= 3) {
				granadecount = 6;
			} else {
				granadecount += 3;
			}
		}
		// Weapon pickups are ignored while a reload is running.
		if (lockstates == false) {
			if (other.gameObject.tag == "gunauto") {
				tocomarma[0] = true;
				automatic = true;
				tocomarma[1] = false;
				shotgun = false;
			}
			if (other.gameObject.tag == "gun12") {
				tocomarma[0] = false;
				automatic = false;
				tocomarma[1] = true;
				shotgun = true;
			}
		}
	}
	/// <summary>
	/// After 0.5 s of scaled time at a scale of 0.4, about 1.25 s of real time pass before
	/// backtonormal runs.
	/// </summary>
	void Slowmo (){
		Time.timeScale = 0.4f;
		audi.pitch = 0.4f;
		StartCoroutine (backtonormal (0.5f));
	}
    void Restart(){
        Application.LoadLevel(Application.loadedLevel);
    }
	IEnumerator backtonormal (float wait){
		yield return new WaitForSeconds (wait);
		// A pause set during the slow motion keeps its own time scale.
		if (Time.timeScale == 0.4f && configcontroller.lvlindex == 1) {
			Time.timeScale = 0.9f;
		} else if (Time.timeScale == 0.4f) {
			Time.timeScale = 1;
		}
		audi.pitch = 1;
	}
	IEnumerator backtonormalmolotov (float wait){
		yield return new WaitForSeconds (wait);
		molotovcontorno.enabled = true;
		can2 = true;
	}
	/// <summary>
	/// Reloads the current scene by name, but only for the four names listed; any other scene stays
	/// loaded.
	/// </summary>
	IEnumerator restart(float wait){
		yield return new WaitForSeconds (wait);
		if (sc.name == "test") {
			SceneManager.LoadScene ("test");
		}
		if (sc.name == "test 2") {
			SceneManager.LoadScene ("test 2");
		}
		if (sc.name == "test 3") {
			SceneManager.LoadScene ("test 3");
		}
		if (sc.name == "Survivor") {
			SceneManager.LoadScene ("Survivor");
		}
	}
    public void RestartSurvivor()
    {
        // Sets the static flag before the reload starts, so other scripts can read it.
        Restart_ = true;
        StartCoroutine (restart (0));
    }
	void granadatonormal(){
		cangranada = true;
	}
	/// <summary>
	/// Undoes the grenade or "bum" state: it restores physics, stops the shake and resets the
	/// camera angles.
	/// </summary>
	void bumtonormal(){
		tonobum = false;
		anim.SetBool ("bum", false);
		rb.isKinematic = false;
		cam.GetComponent<Animator> ().SetBool ("shake", false);
		cam.transform.eulerAngles = new Vector3 (90,0,-90);
	}
	void queimajesus(){
		queimadinho.Stop ();
	}
	void bumnow(){
		cam.GetComponent<Animator> ().SetBool ("shake", true);
	}
	/// <summary>
	/// Damage applies on every physics step of contact, so it grows with how long the contact
	/// lasts.
	/// </summary>
	void OnCollisionStay(Collision other){
		if (other.gameObject.tag == "zombie") {
			life = life - 2;
		}
		if (other.gameObject.tag == "bossatk" || other.gameObject.tag == "gordao") {
			life = life - 5;
			queimadinho.Play ();
			Invoke ("queimajesus",5);
		}
	}
}
