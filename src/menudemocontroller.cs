/*
 * Runs the main menu. It shows one of five background terrains at random and reads two saved high
 * scores. Each frame it reapplies the graphics level and language held in configcontroller's
 * static fields to the camera's post-processing and the labels. Buttons switch panels, cycle
 * graphics and background, and start scenes; the second survivor map opens only when the first
 * saved score is above 150.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class menudemocontroller : MonoBehaviour {
	public int graphiclvl;
	public Text graphictxt;
	public CanvasGroup menu,playsection;
	public GameObject configcontrol,survivor,cam;
	public Text[] txts;
	public GameObject credits;
	public GameObject[] terrenos;
	/// <summary>
	/// Index of the active entry in terrenos, 0 to 4.
	/// </summary>
	int bg;
	public Image[] survimages;
	int[] highscores;
	public Text[] highscoretxts;
	void Start () {
		menu.gameObject.SetActive(true);
		playsection.gameObject.SetActive(false);
		graphiclvl = 1;
		// Integer Random.Range excludes its maximum, so bg is 0 to 4.
		bg = UnityEngine.Random.Range(0,5);
		// highscores starts null; Array.Resize creates a zeroed array of five, so entries 2 to 4
		// show 0.
		Array.Resize(ref highscores, 5);
		if(bg == 0)
		terrenos[0].SetActive(true);
		if(bg == 1)
		terrenos[1].SetActive(true);
		if(bg == 2)
		terrenos[2].SetActive(true);
		if(bg == 3)
		terrenos[3].SetActive(true);
		if(bg == 4)
		terrenos[4].SetActive(true);

		if(!PlayerPrefs.HasKey("highscores_1"))
			highscores[0] = 0;
		else
		highscores[0] = PlayerPrefs.GetInt("highscores_1");

		if(!PlayerPrefs.HasKey("highscores_2"))
			highscores[1] = 0;
		else
		highscores[1] = PlayerPrefs.GetInt("highscores_2");

		for(int i = 0; i < 5; i++)
		highscoretxts[i].text = highscores[i] + "";
		// The same threshold gates surv2, so the image and the button agree.
		if(highscores[0] > 150)
			survimages[1].GetComponent<CanvasGroup>().alpha = 1;
	}
	void Update () {
		// Level 1 turns post-processing off; level 2 and any other value turn it on, and values
		// other than 1 and 2 show the high label.
		if(configcontroller.lvlindex == 1){
		cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = false;
			if(configcontroller.idiomindex == 1)
				graphictxt.text = "baixo";
			else
				graphictxt.text = "low";
		}
		else if(configcontroller.lvlindex == 2){
		cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled =	true;
			if(configcontroller.idiomindex == 1)
				graphictxt.text = "med";
			else
				graphictxt.text = "med";
		}
		else{
		cam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = true;
			if(configcontroller.idiomindex == 1)
				graphictxt.text = "alto";
			else
				graphictxt.text = "high";
		}
		// Only idiomindex 1 and 2 rewrite the labels; any other value leaves them as they are.
		if(configcontroller.idiomindex == 1){
			txts[0].text = "Jogar";
			txts[1].text = "Qualidade";
			txts[2].text = "Time Lumen";
			txts[3].text = "Idioma";
			txts[4].text = "voltar";
			txts[5].text = "Campanha";
			txts[6].text = "Sobrevivente";
			txts[7].text = "Demo";
			txts[8].text = "voltar";
			txts[10].text = "voltar";
			txts[9].text = "PTBR";
			txts[11].text = "Ainda em desenvolvimento";
			txts[12].text = "150 para desbloquear o mapa seguinte";
			txts[13].text = "230 para desbloquear o mapa seguinte";
			txts[14].text = "400 para desbloquear o mapa seguinte";
			txts[15].text = "666 para desbloquear o mapa seguinte";
		}
		if(configcontroller.idiomindex == 2){
			txts[0].text = "Play";
			txts[1].text = "Graphics";
			txts[2].text = "Lumen Team";
			txts[3].text = "Language";
			txts[4].text = "back";
			txts[5].text = "History";
			txts[6].text = "Survivor";
			txts[7].text = "Demo";
			txts[8].text = "back";
			txts[10].text = "back";
			txts[9].text = "ENG";
			txts[11].text = "Still in development";
			txts[12].text = "150 to unlock the next level";
			txts[13].text = "230 to unlock the next level";
			txts[14].text = "400 to unlock  the next level";
			txts[15].text = "666 to unlock the next level";
		}
		// H clears only the first score in memory and in prefs; its text keeps the old number
		// until Start runs again.
		if(Input.GetKeyDown(KeyCode.H)){
			highscores[0] = 0;
			PlayerPrefs.SetInt("highscores_1", highscores[0]);
		}
	}
	public void changegraphic(){
		// graphiclvl starts at 1 in Start, so the first press sets lvlindex to 2 whatever it held
		// before; presses cycle 1, 2, 3, 1.
		if(graphiclvl == 1){
			graphiclvl = 2;
			configcontroller.lvlindex =  2;
		}
		else if(graphiclvl == 2){
			graphiclvl = 3;
			configcontroller.lvlindex = 3;
		}
		else if(graphiclvl == 3){
			graphiclvl = 1;
			configcontroller.lvlindex = 1;
		}
	}
	public void Play(){
		menu.gameObject.SetActive(false);
		playsection.gameObject.SetActive(true);
	}
	public void demo(){
		Application.LoadLevel(1);
		Loading.sceneNumber =  2;
		// configcontrol's object survives the scene load.
		DontDestroyOnLoad(configcontrol);
	}
	public void Credits(){
		credits.SetActive(true);
		menu.gameObject.SetActive(false);
	}
	public void backtomenu(){
		menu.gameObject.SetActive(true);
		credits.SetActive(false);
		playsection.gameObject.SetActive(false);
		survivor.SetActive(false);
	}
	public void changebg(){
		// Each press hides the current terrain and shows the next, wrapping from 4 back to 0.
		if(bg == 0){
			terrenos[0].SetActive(false);
			terrenos[1].SetActive(true);
			bg = 1;
		}
		else if(bg == 1){
			terrenos[1].SetActive(false);
			terrenos[2].SetActive(true);
			bg = 2;
		}
		else if(bg == 2){
			terrenos[2].SetActive(false);
			terrenos[3].SetActive(true);
			bg = 3;
		}
		else if(bg == 3){
			terrenos[3].SetActive(false);
			terrenos[4].SetActive(true);
			bg = 4;
		}
		else{
			terrenos[4].SetActive(false);
			terrenos[0].SetActive(true);
			bg = 0;
		}
	}
	public void Survivor(){
		playsection.gameObject.SetActive(false);
		survivor.SetActive(true);
	}
	public void surv1(){
		// surv1 picks scene 6 and surv2 scene 5 through load.scene before opening "loadscene".
		load.scene = 6;
		Application.LoadLevel("loadscene");
	}
	public void surv2(){
		if(highscores[0] > 150){
			load.scene =5;
			Application.LoadLevel("loadscene");
		}
	}
}
