// Plays the host's part for the game's first scene, the demo menu, on the stand-in engine: builds
// its objects as the scene holds them, runs the loop and presses the menu's buttons in turn.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;

static class Program
{
	/// <summary>
	/// Makes count new objects named name followed by the index, for example label0 to label15 for
	/// 16, each holding one new T, and returns those components in order.
	/// </summary>
	static T[] Parts<T>(string name, int count) where T : Component
	{
		var parts = new T[count];
		for (int i = 0; i < count; i++) parts[i] = new GameObject(name + i).AddComponent<T>();
		return parts;
	}

	static void Main()
	{
		var config = new GameObject("configcontroller").AddComponent<configcontroller>();

		var menuObject = new GameObject("menudemocontroller");
		// The object stays inactive while its behaviour's fields are filled, because the host runs
		// Awake only on an active object. Awake therefore waits for SetActive(true) below, when
		// every reference is set.
		menuObject.SetActive(false);
		var menu = menuObject.AddComponent<menudemocontroller>();
		menu.configcontrol = config.gameObject;
		menu.graphictxt = new GameObject("graphics").AddComponent<Text>();
		menu.menu = new GameObject("menu").AddComponent<CanvasGroup>();
		menu.playsection = new GameObject("playsection").AddComponent<CanvasGroup>();
		menu.survivor = new GameObject("survivor");
		menu.credits = new GameObject("credits");
		menu.cam = new GameObject("camera");
		menu.cam.AddComponent<PostProcessingBehaviour>();
		menu.txts = Parts<Text>("label", 16);
		menu.highscoretxts = Parts<Text>("highscore", 5);
		menu.survimages = Parts<Image>("survivor map", 2);
		menu.terrenos = new GameObject[5];
		// Each terrain is stored and switched off in one expression.
		for (int i = 0; i < 5; i++) (menu.terrenos[i] = new GameObject("terrain" + i)).SetActive(false);
		menuObject.SetActive(true);

		var musicObject = new GameObject("volumemenu");
		// Inactive for the same reason as the menu: som1 must be set before Awake runs.
		musicObject.SetActive(false);
		var music = musicObject.AddComponent<volumemenu>();
		music.som1 = musicObject.AddComponent<AudioSource>();
		musicObject.SetActive(true);

		void Show(string step)
		{
			Console.WriteLine($"{step,-15} graphics: {menu.graphictxt.text,-5} labels: {menu.txts[0].text} / {menu.txts[3].text} / {menu.txts[6].text}"
				+ $"  music volume: {music.som1.volume:F2}  menu shown: {menu.menu.gameObject.activeSelf}  play section shown: {menu.playsection.gameObject.activeSelf}");
		}

		// At 0.02 s a frame this is 150 frames, in which Start and the first updates run.
		Host.RunSeconds(3);
		Show("after 3 s");
		// Each step calls one button's handler, then runs 0.5 s (25 frames) so that coroutines and
		// invokes it started can advance before the state is printed.
		foreach (var (step, press) in new (string, Action)[] {
			("changegraphic", menu.changegraphic), ("Idiom", config.Idiom), ("Play", menu.Play), ("Survivor", menu.Survivor), ("surv1", menu.surv1) })
		{
			press();
			Host.RunSeconds(0.5);
			Show(step);
		}
		Console.WriteLine($"active scene: {Application.loadedLevelName}, load.scene = {load.scene}");
	}
}
