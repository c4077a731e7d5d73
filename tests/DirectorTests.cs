using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class DirectorTests : SceneTest
{
	// Counts the copies of the zombie made since the last call, and clears them away.
	static int Spawned(string name = "zombie(Clone)")
	{
		// Clones already queued in doomed are skipped, so a second call before the next frame ends
		// gives 0 instead of counting the same clones again.
		var made = Host.objects.Where(o => o.name == name && !Host.doomed.ContainsKey(o)).ToList();
		// Destroy only queues them; the host removes them at the end of the next frame.
		made.ForEach(UnityEngine.Object.Destroy);
		return made.Count;
	}

	democontroller MakeDemo(int quality, int idiom)
	{
		configcontroller.lvlindex = quality;
		configcontroller.idiomindex = idiom;
		var snow = new GameObject("snow");
		// The snow object is inactive, so the host runs neither snowrot's Awake at AddComponent
		// nor its updates; the tests read only its enabled flag.
		snow.SetActive(false);
		return Make<democontroller>(d =>
		{
			d.cam.AddComponent<PostProcessingBehaviour>();
			d.snowrot = snow.AddComponent<snowrot>();
			d.locals = Parts<Transform>(2);
			d.materials = new[] { new Material() };
			d.objetivo.enabled = false;
		});
	}

	[Theory]
	[InlineData(1, 1, false, "Sobreviva 5 minutos até Hank chegar")]
	[InlineData(3, 2, true, "Survive 5 minutes until Hank arrive.")]
	public void Democontroller_applies_quality_and_shows_the_objective(int quality, int idiom, bool high, string objective)
	{
		var demo = MakeDemo(quality, idiom);
		Host.Run(1);
		// Quality 3 turns post-processing and snowrot on and gives the standard shader; quality 1
		// leaves both off and gives the diffuse one.
		Assert.Equal((high, high, high ? demo.standard : demo.diffuse), (demo.cam.GetComponent<PostProcessingBehaviour>().enabled, demo.snowrot.enabled, demo.materials[0].shader));
		Assert.Equal((objective, false), (demo.objetivotxt.text, demo.objetivo.enabled));
		Host.RunSeconds(4);
		Assert.True(demo.objetivo.enabled);
	}

	[Fact]
	public void Democontroller_runs_the_clock_crowd_rain_and_spawns_for_five_minutes()
	{
		var demo = MakeDemo(1, 2);
		demo.triggercut.SetActive(false);
		Host.RunSeconds(59.7);
		Assert.Equal(("0:59", 0.3f, 0f, 0.4f), (demo.txt.text, demo.zombaudsize.volume, demo.rain.emissionRate, demo.rainaud.volume));
		Assert.InRange(Spawned(), 55, 60);
		democontroller.zombaudsizecount = 5;
		demo.player.position = new Vector3(0, 0, 40);
		// The run has now reached 59.7 + 60.4 = 120.1 s, so the clock reads 2:0.
		Host.RunSeconds(60.4);
		Assert.Equal(("2:0", 0.5f, 300f, 1f), (demo.txt.text, demo.zombaudsize.volume, demo.rain.emissionRate, demo.rainaud.volume));
		Spawned();
		Host.RunSeconds(60);
		Assert.InRange(Spawned(), 40, 55);
		Host.RunSeconds(60);
		Spawned();
		Host.RunSeconds(59.8);
		Assert.InRange(Spawned(), 60, 115);
		Host.RunSeconds(1);
		Spawned();
		Host.RunSeconds(10);
		// At 310.9 s the clock stays at 5:0, spawning has stopped and triggercut is still off.
		Assert.Equal((0, "5:0", false), (Spawned(), demo.txt.text, demo.triggercut.activeSelf));
		// The music has been destroyed: Object's == counts a destroyed object as null.
		Assert.True(demo.music == null);
		Host.RunSeconds(5);
		Assert.True(demo.triggercut.activeSelf);
	}

	[Fact]
	public void Democontroller_plays_the_boss_cutscene_and_ends_the_demo()
	{
		var demo = MakeDemo(1, 2);
		demo.animmonstrovindoebatendonaparede.SetActive(false);
		demo.lycan.SetActive(false);
		demo.camlocalanimmonster.position = new Vector3(1, 2, 3);
		Host.Run(1);
		democontroller.triggerplayercut = true;
		Host.Run(2);
		// The Handheld stub records each movie path instead of playing it.
		Assert.Equal(new[] { "Middlebosscoming.mp4" }, Host.movies);
		// The camera took the z of camlocalanimmonster, which was set to 3 above.
		Assert.True(demo.animmonstrovindoebatendonaparede.activeSelf && Movement.dontposforcuts && demo.cam.transform.position.z == 3);
		Host.RunSeconds(4);
		Assert.True(demo.lycan.activeSelf && demo.block.activeSelf && demo.animmonstrovindoebatendonaparede == null && !Movement.dontposforcuts);
		democontroller.terminou = true;
		democontroller.zombaudsizecount = 29;
		Host.Run(1);
		// A load asked for during a frame ends with that frame, so the level index is already 4.
		Assert.Equal(4, Application.loadedLevel);
		Application.LoadLevel(2);
		// That load destroys every object not kept, the controller included, so a fresh one is
		// built for level 2.
		Host.Run(1);
		demo = MakeDemo(1, 2);
		Host.Run(2);
		Assert.Equal((2, 0.3f), (Application.loadedLevel, demo.zombaudsize.volume));
	}

	[Fact]
	public void Survival_scores_keep_the_best_while_locked()
	{
		configcontroller.lvlindex = 2;
		var train = Make<survtraincontroller>(s => { s.cam.AddComponent<PostProcessingBehaviour>(); s.locals = Parts<Transform>(4); s.materials = new[] { new Material() }; });
		var surv = Make<Survestcontroller>();
		// Start zeroes both static scores on the first frame, so the 9 set here reads as 0.
		survtraincontroller.score = Survestcontroller.score = 9;
		Host.Run(1);
		Assert.Equal((0, 0, "0", "Survive and kill as much as you can"), (survtraincontroller.score, Survestcontroller.score, train.scoretxt.text, train.objetivotxt.text));
		Assert.Equal((false, train.standard), (train.cam.GetComponent<PostProcessingBehaviour>().enabled, train.materials[0].shader));
		PlayerPrefs.SetInt("highscores_2", 10);
		survtraincontroller.score = Survestcontroller.score = 7;
		Movement.lockscore = true;
		Host.Run(1);
		// Locked at 7, highscores_1 goes from 0 to max(0, 7) = 7, while highscores_2 keeps its 10.
		Assert.Equal(("7", 10, 7), (train.scoretxt.text, PlayerPrefs.GetInt("highscores_2"), PlayerPrefs.GetInt("highscores_1")));
		survtraincontroller.score = Survestcontroller.score = 12;
		Host.Run(1);
		Assert.Equal((12, 12), (PlayerPrefs.GetInt("highscores_2"), PlayerPrefs.GetInt("highscores_1")));
		Movement.lockscore = false;
		survtraincontroller.score = Survestcontroller.score = 20;
		Host.Run(1);
		// Unlocked, the 20 is never saved, and both keys stay at 12.
		Assert.Equal((12, 12), (PlayerPrefs.GetInt("highscores_2"), PlayerPrefs.GetInt("highscores_1")));
	}

	[Fact]
	public void Survtraincontroller_spawns_faster_by_the_minute()
	{
		var train = Make<survtraincontroller>(s => { s.locals = Parts<Transform>(4); s.materials = new Material[0]; });
		train.objective.AddComponent<Animator>().enabled = false;
		Host.RunSeconds(2.1);
		Assert.True(train.objective.GetComponent<Animator>().enabled);
		Host.RunSeconds(57.9);
		Assert.InRange(Spawned(), 58, 86);
		int[] least = { 0, 58, 95, 95, 180, 270 }, most = { 0, 86, 145, 145, 500, 900 };
		for (int minute = 1; minute < 6; minute++)
		{
			Host.RunSeconds(60);
			Assert.InRange(Spawned(), least[minute], most[minute]);
		}
	}

	[Fact]
	public void ControladorSurvive_runs_three_waves_with_pauses_then_the_final_scene()
	{
		var waves = Make<ControladorSurvive>(c =>
		{
			c.pontos = Parts<Transform>(6);
			var spawner = c.nv2.AddComponent<zombiescontrol2>();
			(spawner.pontos, spawner.zombies) = (c.pontos, new GameObject("z2"));
		});
		Host.RunSeconds(59.9);
		Assert.True(waves.timer2.text.StartsWith("Time left: 0.") && !waves.nv2.activeSelf && waves.music.volume == 0.6f);
		Assert.InRange(Spawned("zombies(Clone)"), 80, 140);
		Host.RunSeconds(1);
		// At 60.9 s the first wave has ended: the text changes and the scream has played once.
		Assert.Equal(("Are you Scared?", 1), (waves.timer2.text, waves.scream.plays));
		Spawned("zombies(Clone)");
		Host.RunSeconds(9);
		Assert.Equal(0, Spawned("zombies(Clone)"));
		Host.RunSeconds(1);
		// After the 9 s pause with no clones, at 70.9 s, the second wave's clock runs and nv2 is
		// on.
		Assert.True(waves.timer2.text.StartsWith("Time left: 119.") && waves.nv2.activeSelf && !waves.nv3.activeSelf);
		Host.RunSeconds(120);
		Assert.Equal(("Is that your best? Fight, soldier", false), (waves.timer2.text, waves.nv2.activeSelf));
		Assert.InRange(Spawned("zombies(Clone)"), 170, 260);
		Spawned("z2(Clone)");
		Host.RunSeconds(10);
		Assert.True(waves.timer2.text.StartsWith("Time left: 179.") && waves.nv2.activeSelf && waves.nv3.activeSelf);
		// Sets the second spawner's can flag before the 180 s third wave.
		waves.nv2.GetComponent<zombiescontrol2>().can = true;
		Host.RunSeconds(180);
		Assert.Equal(("Very well...", false), (waves.timer2.text, waves.nv3.activeSelf));
		Assert.InRange(Spawned("z2(Clone)"), 4, 30);
		Host.RunSeconds(6.8);
		// At 387.7 s no scene has loaded yet; half a second later the final scene is active.
		Assert.Equal("", Application.loadedLevelName);
		Host.RunSeconds(0.5);
		Assert.Equal("canvas_FinalSurvivor", Application.loadedLevelName);
	}

	[Fact]
	public void Zombie_spawners_use_their_points_and_odds()
	{
		UnityEngine.Random.InitState(8);
		var four = Make<zombiescontrol>(z => { z.pontos = Parts<Transform>(4); for (int i = 0; i < 4; i++) z.pontos[i].position = new Vector3(i, 0, 0); });
		var six = Make<zombiescontrol2>(z => { z.pontos = Parts<Transform>(6); for (int i = 0; i < 6; i++) z.pontos[i].position = new Vector3(i, 0, 10); });
		six.zombies = new GameObject("zombie2");
		var car = Make<zombiescontrolcar>();
		Host.RunSeconds(600);
		var spawns = Host.objects.Where(o => o.name.StartsWith("zombie") && o.name.EndsWith("(Clone)")).Select(o => o.transform.position).ToList();
		// The car spawner's clones are named zombi(Clone), which does not start with zombie, so
		// spawns holds only the two point spawners' clones. All 4 and all 6 points must have been
		// used.
		Assert.Equal(4, spawns.Where(p => p.z == 0 && p.x < 4).Select(p => p.x).Distinct().Count());
		Assert.Equal(6, spawns.Where(p => p.z == 10).Select(p => p.x).Distinct().Count());
		Assert.InRange(Spawned("zombies(Clone)"), 20, 60);
		Assert.InRange(Spawned("zombie2(Clone)"), 20, 60);
		Assert.InRange(Spawned("zombi(Clone)"), 2000, 2900);
		zombiescontrolcar.dont = true;
		Host.RunSeconds(10);
		Assert.Equal(0, Spawned("zombi(Clone)"));
	}

	[Fact]
	public void Deumacem_fills_the_waiting_bar_then_shows_the_exit()
	{
		// The load runs first because it ends with the frame and destroys every object not kept,
		// which would remove the bar and the controller made below.
		Application.LoadLevel("test");
		Host.Run(1);
		var bar = new GameObject("bar") { tag = "esperando" }.AddComponent<Image>();
		var wait = Make<deumacem>();
		Host.RunSeconds(25);
		// The bar is half full after 25 s, so it fills over about 50 s; the exit shows once 50.1 s
		// have passed.
		Assert.Equal((0.5f, false), (MathF.Round(bar.fillAmount, 2), wait.vemaqui.activeSelf));
		Host.RunSeconds(25.1);
		Assert.True(wait.vemaqui.activeSelf);
	}
}
