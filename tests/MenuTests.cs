/*
 * Covers menus, intros, settings and scene loading. Settings live in static fields and
 * PlayerPrefs, so tests set saved keys before making a controller and read both afterwards.
 * Host.quality, Host.urls, Host.movies and the loaded level name record the side effects. MakeMenu
 * wires three panels and five camera poses. MakeDemoMenu wires sixteen texts, five score texts,
 * two mode images and five backgrounds. Timed behaviour is bracketed by asserting just before and
 * just after each deadline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Configcontroller_loads_defaults_and_saved_values_toggles_language_and_applies_quality()
	{
		var config = Make<configcontroller>();
		Host.Run(2);
		// With nothing saved, the defaults are level 1 and language 2, and the level is written to
		// PlayerPrefs; Host.quality is always one lower than the saved level.
		Assert.Equal((1, 2), (configcontroller.lvlindex, configcontroller.idiomindex));
		Assert.Equal((0, 1), (Host.quality, PlayerPrefs.GetInt("lvlindex")));
		// Idiom switches between 2 and 1 and saves each change.
		config.Idiom();
		Assert.Equal((1, 1), (configcontroller.idiomindex, PlayerPrefs.GetInt("idiomindex")));
		config.Idiom();
		Assert.Equal((2, 2), (configcontroller.idiomindex, PlayerPrefs.GetInt("idiomindex")));
		// Quality steps the level from 1 to 2 to 3 and wraps to 1, each time applying level minus
		// 1 and saving the level.
		foreach (var level in new[] { 2, 3, 1 })
		{
			config.Quality();
			Host.Run(1);
			Assert.Equal((level - 1, level), (Host.quality, PlayerPrefs.GetInt("lvlindex")));
		}

		Application.LoadLevel("menu");
		Host.Run(1);
		PlayerPrefs.SetInt("lvlindex", 3);
		PlayerPrefs.SetInt("idiomindex", 1);
		Make<configcontroller>();
		Host.Run(1);
		// A new controller after a scene load reads the saved 3 and 1 and applies quality 2.
		Assert.Equal((3, 1, 2), (configcontroller.lvlindex, configcontroller.idiomindex, Host.quality));
	}

	[Fact]
	public void Intro_scenes_load_the_next_one_on_time()
	{
		Make<changemenu>();
		Host.RunSeconds(6.9);
		// The first scene is still loaded at 6.9 s with full screen on; the menu has loaded by 7.1
		// s.
		Assert.Equal(("", true), (Application.loadedLevelName, Screen.fullScreen));
		Host.RunSeconds(0.2);
		Assert.Equal("menu", Application.loadedLevelName);

		var writer = Make<typewriter>(t => { t.fulltext = "abc"; t.delay = 0.5f; t.rate = 3; t.scene = "story"; t.cv.alpha = 0; }, typeof(Text));
		Host.RunSeconds(1.1);
		// At 1.1 s two of the three characters show, and the canvas alpha is about 0.2.
		Assert.Equal("ab", writer.GetComponent<Text>().text);
		Assert.Equal(0.2f, writer.cv.alpha, 1);
		Host.RunSeconds(1.8);
		Assert.Equal("abc", writer.currenttext);
		// The full text is out by 2.9 s, but the next scene only loads within the following 0.2 s.
		Assert.Equal("menu", Application.loadedLevelName);
		Host.RunSeconds(0.2);
		Assert.Equal("story", Application.loadedLevelName);

		var fdout = Make<FDOUT>(f => f.cv.alpha = 0);
		Host.RunSeconds(1.4);
		// FDOUT leaves the alpha at 0 at 1.4 s and returns to the menu between 6.3 and 6.5 s.
		Assert.Equal(0, fdout.cv.alpha);
		Host.RunSeconds(4.9);
		Assert.Equal("story", Application.loadedLevelName);
		Host.RunSeconds(0.2);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	MenuBehaviour MakeMenu()
	{
		var fade = Make<Fade>(null, typeof(CanvasGroup), typeof(Image));
		return Make<MenuBehaviour>(m =>
		{
			m.fade = fade;
			m.cgs.AddRange(Parts<CanvasGroup>(3));
			// Pose i puts the camera at x = i with 10·i degrees about x, so the asserts can tell
			// which pose was reached.
			m.camPos.AddRange(Enumerable.Range(0, 5).Select(i => new Vector3(i, 0, 0)));
			m.camRot.AddRange(Enumerable.Range(0, 5).Select(i => new Vector3(10 * i, 0, 0)));
		});
	}

	[Fact]
	public void MenuBehaviour_shows_one_panel_at_a_time_and_eases_the_camera_to_it()
	{
		var menu = MakeMenu();
		Host.RunSeconds(2.1);
		// Panel 0 shows after start-up; toCredit first fades all three out within 2 s, then fades
		// panel 1 in.
		Assert.Equal(new[] { 1f, 0f, 0f }, Alphas(menu));
		menu.toCredit();
		Host.RunSeconds(2);
		Assert.Equal(new[] { 0f, 0f, 0f }, Alphas(menu));
		Host.RunSeconds(2.1);
		Assert.Equal(new[] { 0f, 1f, 0f }, Alphas(menu));
		// Panel 1 pairs with pose 1: x of 1 and 10 degrees.
		Assert.Equal(1, menu.transform.position.x, 1);
		Assert.Equal(10, menu.transform.eulerAngles.x, 0);
		menu.toPlay();
		// Switching from one shown panel to another takes under 4.1 s.
		Host.RunSeconds(4.1);
		Assert.Equal(new[] { 0f, 0f, 1f }, Alphas(menu));
		menu.toMenu();
		Host.RunSeconds(4.1);
		Assert.Equal(new[] { 1f, 0f, 0f }, Alphas(menu));
	}

	/// <summary>
	/// Rounding to two decimals lets a fade that ends near 0 or 1 compare equal to those values.
	/// </summary>
	static IEnumerable<float> Alphas(MenuBehaviour menu) => menu.cgs.Select(c => MathF.Round(c.alpha, 2));

	[Theory]
	[InlineData(false, "canvas1_test")]
	[InlineData(true, "canvas_Survivor")]
	public void MenuBehaviour_starts_a_mode_with_the_headlights_and_the_fade(bool survival, string scene)
	{
		var menu = MakeMenu();
		var fade = menu.fade.GetComponent<CanvasGroup>();
		menu.sumirMensagemInicial();
		Host.RunSeconds(2.1);
		// After the opening message is dismissed, the overlay is clear and not interactable.
		Assert.Equal((0f, false), (fade.alpha, fade.interactable));
		if (survival) menu.toSurvival(); else menu.toHistory();
		Host.RunSeconds(2.1);
		// Starting a mode clears the fade's a, b and c and starts the engine sound, while the
		// headlights are still off.
		Assert.True(menu.fade.a == null && menu.fade.b == null && menu.fade.c == null && menu.Engine.isPlaying);
		Assert.False(menu.Farol_L.enabled);
		Host.RunSeconds(1.1);
		// The lights come on between 2.1 and 3.2 s, and by then the overlay is back above half
		// opacity.
		Assert.True(menu.Farol_L.enabled && menu.Farol_R2.enabled);
		Assert.True(fade.alpha > 0.5f);
		Host.RunSeconds(2);
		// The chosen mode's scene has loaded by 5.2 s; story mode and survival mode load different
		// scenes.
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void Panels_fade_out_and_the_overlay_fades_in()
	{
		var panel = Make<FadeOut>(null, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
		Host.RunSeconds(1);
		// FadeOut is at half alpha after 1 s, and its object is destroyed by 2.02 s.
		Assert.Equal(0.5f, panel.alpha, 1);
		Host.RunSeconds(1.02);
		Assert.True(panel == null);

		Make<fadein>(f => f.TempoFade = 2);
		Host.RunSeconds(1);
		// With TempoFade 2, the drawn overlay colour reaches alpha 0.5 at 1 s.
		Assert.Equal(0.5f, Host.drawn.Last().a, 1);
	}

	menudemocontroller MakeDemoMenu(Action<menudemocontroller> wire = null) => Make<menudemocontroller>(m =>
	{
		m.configcontrol = Make<configcontroller>().gameObject;
		m.cam.AddComponent<PostProcessingBehaviour>();
		m.txts = Parts<Text>(16);
		m.highscoretxts = Parts<Text>(5);
		m.survimages = Parts<Image>(2);
		// The second mode image starts at alpha 0.3; it rises to 1 once a first-mode score is
		// saved.
		m.survimages[1].gameObject.AddComponent<CanvasGroup>().alpha = 0.3f;
		m.terrenos = Array.ConvertAll(Parts<Transform>(5), t => t.gameObject);
		// Every background starts hidden, so the one shown later is the controller's pick.
		foreach (var t in m.terrenos) t.SetActive(false);
		wire?.Invoke(m);
	});

	[Fact]
	public void Menudemocontroller_switches_sections_backgrounds_graphics_and_language()
	{
		UnityEngine.Random.InitState(3);
		var menu = MakeDemoMenu();
		var post = menu.cam.GetComponent<PostProcessingBehaviour>();
		Host.Run(1);
		int bg = Array.FindIndex(menu.terrenos, t => t.activeSelf);
		// Exactly one background is active after the first frame.
		Assert.Single(menu.terrenos, t => t.activeSelf);
		menu.changebg();
		// changebg moves to the next background and wraps from index 4 to 0.
		Assert.True(menu.terrenos[(bg + 1) % 5].activeSelf && !menu.terrenos[bg].activeSelf);
		// The initial texts are English, and the low graphics setting leaves post-processing off.
		Assert.Equal(("low", "Play", "Language", false), (menu.graphictxt.text, menu.txts[0].text, menu.txts[3].text, post.enabled));

		menu.changegraphic();
		Host.Run(1);
		// med turns post-processing on and applies quality 1.
		Assert.Equal(("med", true, 1), (menu.graphictxt.text, post.enabled, Host.quality));
		menu.changegraphic();
		menu.configcontrol.GetComponent<configcontroller>().Idiom();
		Host.Run(1);
		// Toggling the language relabels both the graphics setting and the menu texts in
		// Portuguese.
		Assert.Equal(("alto", "Jogar", "Idioma", "Sobrevivente"), (menu.graphictxt.text, menu.txts[0].text, menu.txts[3].text, menu.txts[6].text));
		menu.changegraphic();
		Host.Run(1);
		// The third press wraps back to low and stores level 1.
		Assert.Equal(("baixo", 1), (menu.graphictxt.text, configcontroller.lvlindex));

		// Play hides the main menu for the play section, Survivor swaps the play section for the
		// survival panel, backtomenu restores the main menu, and Credits swaps it for the credits.
		menu.Play();
		Assert.Equal((false, true), (menu.menu.gameObject.activeSelf, menu.playsection.gameObject.activeSelf));
		menu.Survivor();
		Assert.Equal((false, true), (menu.playsection.gameObject.activeSelf, menu.survivor.activeSelf));
		menu.backtomenu();
		Assert.Equal((true, false), (menu.menu.gameObject.activeSelf, menu.survivor.activeSelf));
		menu.Credits();
		Assert.Equal((false, true), (menu.menu.gameObject.activeSelf, menu.credits.activeSelf));
	}

	[Fact]
	public void Menudemocontroller_shows_high_scores_and_opens_the_unlocked_modes()
	{
		PlayerPrefs.SetInt("highscores_2", 40);
		var menu = MakeDemoMenu();
		Host.Run(1);
		// Each high-score text shows its saved value, and 0 when nothing is saved.
		Assert.Equal(new[] { "0", "40", "0" }, menu.highscoretxts.Take(3).Select(t => t.text));
		menu.surv2();
		Host.Run(1);
		// With only highscores_2 saved, surv2 loads no scene.
		Assert.Equal("", Application.loadedLevelName);
		menu.demo();
		Host.Run(1);
		Assert.Equal((1, 2), (Application.loadedLevel, Loading.sceneNumber));
		// demo loads level 1 and sets Loading to scene 2; the settings object outlives the menu,
		// which is destroyed.
		Assert.True(menu.configcontrol != null && menu == null);

		PlayerPrefs.SetInt("highscores_1", 151);
		menu = MakeDemoMenu();
		Host.Run(1);
		// A first-mode score of 151 is shown and raises the second mode image to full alpha.
		Assert.Equal(("151", 1f), (menu.highscoretxts[0].text, menu.survimages[1].GetComponent<CanvasGroup>().alpha));
		Host.Press(KeyCode.H);
		Host.Run(1);
		// H clears the saved first-mode score.
		Assert.Equal(0, PlayerPrefs.GetInt("highscores_1"));
		menu.surv1();
		Host.Run(1);
		// surv1 goes through the loading scene with load.scene set to 6.
		Assert.Equal(("loadscene", 6), (Application.loadedLevelName, load.scene));
	}

	[Fact]
	public void GraphicCon_toggles_both_profiles()
	{
		var g = Make<graphicCon>();
		Host.Run(1);
		// Both profiles start with the checked effects off and the label "Low".
		Assert.Equal(("Low", false, false), (g.txt.text, g.post.motionBlur.enabled, g.post2.vignette.enabled));
		g.Change();
		Host.Run(1);
		// Change turns the checked effects on in both profiles and shows "High"; a second Change
		// turns them off again.
		Assert.Equal(("High", true, true, true), (g.txt.text, g.post.antialiasing.enabled, g.post2.motionBlur.enabled, g.post2.vignette.enabled));
		g.Change();
		Host.Run(1);
		Assert.Equal(("Low", false), (g.txt.text, g.post2.antialiasing.enabled));
	}

	[Fact]
	public void Menu_music_links_and_buttons()
	{
		var music = Make<volumemenu>();
		Host.Run(50);
		// A volume of 0.25 after 50 frames is 0.005 per frame; after 250 frames it is 1, not 1.25.
		Assert.Equal(0.25f, music.som1.volume, 3);
		Host.Run(200);
		Assert.Equal(1, music.som1.volume);

		var links = Make<url>();
		links.loadfacebook(); links.loadinstagram(); links.loadtwitter();
		// Each of the three calls records a different web address with the www prefix.
		Assert.Equal(3, Host.urls.Distinct().Count(u => u.StartsWith("https://www.")));

		var buttons = Make<but>();
		buttons.RestartSurvive();
		Host.Run(1);
		Assert.Equal("canvas_Survivor", Application.loadedLevelName);
		buttons.BackToMenu();
		Host.Run(1);
		// The survival restart loads "canvas_Survivor", the menu button loads "introRiff", and
		// Clicou quits.
		Assert.Equal("introRiff", Application.loadedLevelName);
		buttons.Clicou();
		Assert.True(Host.quit);
	}

	[Fact]
	public void Pause_toggles_time_panels_score_lock_and_sound()
	{
		var p = Make<pause>(null, typeof(AudioListener));
		p.auld = p.GetComponent<AudioListener>();
		Host.Run(1);
		p.Pause();
		// Pausing slows time to 0.05 rather than 0, shows the pause panel, hides the mobile panel
		// and locks the score; pausing again reverses all four.
		Assert.Equal((0.05f, true, false, true), (Time.timeScale, p.pausepanel.activeSelf, p.Mobilepanel.activeSelf, Movement.lockscore));
		p.Pause();
		Assert.Equal((1f, false, true, false), (Time.timeScale, p.pausepanel.activeSelf, p.Mobilepanel.activeSelf, Movement.lockscore));
		p.Sound();
		// Sound mutes by setting the static flag and disabling the listener, and a second call
		// undoes both.
		Assert.Equal((true, false), (pause.inmute, p.auld.enabled));
		p.Sound();
		Assert.Equal((false, true), (pause.inmute, p.auld.enabled));
		p.Pause();
		p.Backtomenu();
		Host.Run(1);
		// Going back to the menu while paused restores a time scale of 1 and loads level 0.
		Assert.Equal((1f, 0), (Time.timeScale, Application.loadedLevel));
	}

	[Theory]
	[InlineData(1, 1, "daedemointropt.mp4")]
	[InlineData(4, 2, "demofinaleng.mp4")]
	public void Loading_plays_the_movie_in_the_language_then_loads_the_next_scene(int level, int idiom, string movie)
	{
		Application.LoadLevel(level);
		Host.Run(1);
		configcontroller.idiomindex = idiom;
		Loading.sceneNumber = 2;
		Make<Loading>();
		Host.Run(1);
		// The movie is picked by the current level and language: level 1 with language 1 and level
		// 4 with language 2 pick different files.
		Assert.Equal(new[] { movie }, Host.movies);
		// After the movie, load.scene is 3 and level 2 is loaded.
		Assert.Equal((3, 2), (load.scene, Application.loadedLevel));
	}

	[Fact]
	public void Loading_skips_on_A_and_load_opens_its_scene_after_10_s()
	{
		Loading.sceneNumber = 5;
		Make<Loading>();
		Host.Run(2);
		Host.Press(KeyCode.A);
		Host.Run(1);
		// Pressing A skips straight to sceneNumber 5.
		Assert.Equal(5, Application.loadedLevel);

		load.scene = 6;
		Make<load>();
		Host.RunSeconds(9.9);
		Assert.Equal(5, Application.loadedLevel);
		Host.RunSeconds(0.2);
		// load opens scene 6 between 9.9 and 10.1 s.
		Assert.Equal(6, Application.loadedLevel);
	}
}
