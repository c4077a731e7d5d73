/*
 * Runs survival mode. It applies the graphics level to post-processing and material shaders, and
 * spawns zombies at random points with gaps that shrink as the minutes pass. It shows the static
 * score, and while Movement.lockscore holds it stores the best score under "highscores_2", which
 * the menu reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class survtraincontroller : MonoBehaviour {
	public GameObject cam;
	public Material[] materials;
	public Shader diffuse,standard;
	public Text objetivotxt,scoretxt;
	public static int score;
	public Transform[] locals;
	public GameObject zombie;
	bool can;
	float timer;
	public GameObject objective;
	public ParticleSystem feedkill;
	public static ParticleSystem feedkilaux;
	void Start () {
		feedkilaux = feedkill;
		can = true;
		// score is static and outlives scene loads, so it is reset here.
		score = 0;
		Invoke("Objective",2f);
	 if(configcontroller.lvlindex == 1){
			cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = false;
			for(int i = 0; i < materials.Length; i++)
			materials[i].shader = diffuse;
		}
		if(configcontroller.lvlindex == 2){
			cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = false;
			for(int i = 0; i < materials.Length; i++)
				materials[i].shader = standard;
		}
		if(configcontroller.lvlindex == 3){
			cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = true;
			for(int i = 0; i < materials.Length; i++)
			materials[i].shader = standard;

		}
		if(configcontroller.idiomindex == 1)
		objetivotxt.text = "Sobreviva e mate o máximo de zumbis possivel";
		else
		objetivotxt.text = "Survive and kill as much as you can";
	}
	void Update () {
		timer += Time.deltaTime;
		scoretxt.text = score + "";
		// can allows one pending spawn at a time, and spawn sets it back.
		if(can){
			// Whole minutes elapsed pick the gap: under 2 min 0.7 to 1 s, 2 to 4 min 0.4 to 0.6 s,
			// 4 to 5 min 0.1 to 0.3 s, then 0.05 to 0.2 s; at 150 s, Floor(2.5) is 2, giving 0.4
			// to 0.6 s.
			if(Mathf.Floor(timer/60) < 2 ){
			Invoke("spawn",UnityEngine.Random.Range(0.7f,1f));
			can = false;
			}
			if(Mathf.Floor(timer/60) >= 2 && Mathf.Floor(timer/60) < 4 ){
				Invoke("spawn",UnityEngine.Random.Range(0.4f,0.6f));
			can = false;
			}
			if(Mathf.Floor(timer/60) >= 4 && Mathf.Floor(timer/60) < 5 ){
				Invoke("spawn",UnityEngine.Random.Range(0.1f,0.3f));
			can = false;
			}
			if(Mathf.Floor(timer/60) >= 5 ){
				Invoke("spawn",UnityEngine.Random.Range(0.05f,0.2f));
				can = false;
			}
		}
		// Runs every frame while lockscore holds and keeps the larger of the stored and current
		// score.
		if(Movement.lockscore){
			if(!PlayerPrefs.HasKey("highscores_2"))
			PlayerPrefs.SetInt("highscores_2",score);
			else{
				int aux = PlayerPrefs.GetInt("highscores_2");
				if(aux > score)
					PlayerPrefs.SetInt("highscores_2",aux);
				else
					PlayerPrefs.SetInt("highscores_2",score);
			}
		}
	}
	void spawn(){
		// Position and rotation come from separate random picks among the first four locals.
		Instantiate(zombie, locals[UnityEngine.Random.Range(0,4)].position,locals[UnityEngine.Random.Range(0,4)].rotation);
		can = true;
	}
	void Objective(){
		objective.GetComponent<Animator>().enabled = true;
	}
}
