/*
 * Drives the player, turret, projectiles, car and death camera through simulated input: axes and
 * buttons on CrossPlatformInputManager, key presses on Host, and tagged touches for pickups,
 * damage and triggers. MakePlayer gives Movement three barrels, magazines of 30 and 8, rates of
 * 0.1 and 0.5 and a speed of 10; each test may override these through wire. Weapons are checked by
 * bullet-clone counts, magazine values and fill amounts. Damage is checked on the life bar, and
 * slow motion through Time.timeScale and audio pitch.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PlayerTests : SceneTest
{
	Movement MakePlayer(Action<Movement> wire = null) => Make<Movement>(m =>
	{
		m.cano12 = Parts<Transform>(3);
		m.pentes = new[] { 30, 8 };
		m.tocomarma = new bool[2];
		m.audios = new AudioClip[5];
		m.audstodesactvatewhendead = new[] { new GameObject("music") };
		m.cam.gameObject.AddComponent<Animator>();
		m.umprate = 0.1f;
		m.shotgunrate = 0.5f;
		m.velocity = 10;
		wire?.Invoke(m);
	}, typeof(Rigidbody), typeof(AudioSource));

	[Fact]
	public void Movement_moves_with_the_axes_and_flips_its_facing()
	{
		var player = MakePlayer();
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Host.Run(1);
		var body = player.GetComponent<Rigidbody>();
		// A horizontal axis of 1 moves the body along -z at the set speed of 10 with y at -3,
		// while it faces +z and walk is on.
		Assert.Equal((0f, -3f, -10f), (body.velocity.x, body.velocity.y, body.velocity.z));
		Assert.True(player.transform.forward.z > 0.99f && player.cam.GetComponent<Animator>().GetBool("walk"));
		Host.Press(KeyCode.C);
		Host.Run(2);
		// C flips the facing to -z, and the lock button flips it back.
		Assert.True(player.transform.forward.z < -0.99f);
		CrossPlatformInputManager.SetButtonDown("lock");
		Host.Run(2);
		Assert.True(player.transform.forward.z > 0.99f);
	}

	[Fact]
	public void Movement_fires_the_rifle_and_shotgun_at_their_rates_and_reloads()
	{
		UnityEngine.Random.InitState(1);
		var player = MakePlayer(m => m.pentes = new[] { 2, 2 });
		CrossPlatformInputManager.SetButtonDown("Fire");
		Host.Run(2);
		// The first shot takes the magazine from 2 to 1, and the fill shows 1 of 30, the full
		// rifle magazine.
		Assert.Equal((1, 1, 1f / 30), (Count("bala(Clone)"), player.pentes[0], player.img.fillAmount));
		Host.RunSeconds(0.2);
		// After the second shot the magazine reads -1, the reload marker, and the popup shows.
		Assert.Equal((2, -1, true), (Count("bala(Clone)"), player.pentes[0], player.reloadpopu.activeSelf));
		CrossPlatformInputManager.SetButtonUp("Fire");
		Host.RunSeconds(2.7);
		Assert.Equal(-1, player.pentes[0]);
		Host.RunSeconds(0.2);
		// The magazine stays at -1 for 2.7 s more, then is refilled to 30 within the next 0.2 s,
		// which hides the popup.
		Assert.Equal((30, false), (player.pentes[0], player.reloadpopu.activeSelf));

		Touch(player, "gun12");
		CrossPlatformInputManager.SetButtonDown("Fire");
		Host.Run(2);
		// Picking up gun12 swaps to the shotgun, and the first shot leaves 1 of its 2 shells.
		Assert.Equal((false, true, 1), (player.tocomarma[0], player.shotgun, player.pentes[1]));
		// Each shotgun shot adds three bullets, as many as the wired barrels: the 2 rifle bullets
		// plus 3 give 5, and the fill reads 1 of 8.
		Assert.Equal((5, 1f / 8), (Count("bala(Clone)"), player.img.fillAmount));
		Host.RunSeconds(0.6);
		// A second shot within 0.6 s brings the count to 8 and sets the -1 reload marker.
		Assert.Equal((8, -1), (Count("bala(Clone)"), player.pentes[1]));
		CrossPlatformInputManager.SetButtonUp("Fire");
		Host.RunSeconds(4.2);
		Assert.Equal(-1, player.pentes[1]);
		Host.RunSeconds(0.4);
		// The shotgun refills to 8 between 4.2 and 4.6 s after release.
		Assert.Equal(8, player.pentes[1]);
	}

	[Fact]
	public void Movement_throws_molotovs_and_grenades_within_their_limits()
	{
		var player = MakePlayer();
		Time.timeScale = 0.5f;
		Host.Press(KeyCode.N);
		Host.RunSeconds(1);
		// At half time scale, N throws one molotov and starts the cooldown; the contour fill is
		// 0.15 after 1 s.
		Assert.Equal((1, 0.15f, false), (Count("molotov(Clone)"), MathF.Round(player.molotovcontorno.fillAmount, 2), player.can2));
		CrossPlatformInputManager.SetButtonDown("molotov");
		Host.RunSeconds(6);
		// Pressing molotov during the cooldown throws nothing more.
		Assert.Equal(1, Count("molotov(Clone)"));
		Host.RunSeconds(0.1);
		Assert.True(player.can2);

		var shake = player.cam.GetComponent<Animator>();
		for (int i = 0; i < 6; i++)
		{
			CrossPlatformInputManager.SetButtonDown("bum");
			Host.RunSeconds(2.1);
			Assert.True(shake.GetBool("shake"));
			Host.RunSeconds(1);
		}
		Host.RunSeconds(1);
		CrossPlatformInputManager.SetButtonDown("bum");
		Host.RunSeconds(2.1);
		// Six grenades go out, each shaking the camera; a seventh press throws none, leaves the
		// counter empty and gives no shake.
		Assert.Equal((6, 0f, false), (Count("granada(Clone)"), player.granadescountshow.fillAmount, shake.GetBool("shake")));
		Touch(player, "granadebox");
		Host.Run(2);
		// A grenade box refills the counter to half.
		Assert.Equal(0.5f, player.granadescountshow.fillAmount);
	}

	[Fact]
	public void Movement_takes_damage_and_pickups_and_dies()
	{
		Host.scenes.AddRange(new[] { "menu", "loadscene", "survest" });
		Application.LoadLevel("survest");
		Host.Run(1);
		var player = MakePlayer();
		for (int i = 0; i < 10; i++) Touch(player, "zombie", "OnCollisionStay");
		Touch(player, "bossatk");
		Touch(player, "gordao", "OnCollisionStay");
		Host.Run(1);
		// Ten zombie contacts, a boss attack and a gordao contact take 65 of 500 and set the
		// player burning.
		Assert.Equal((435f / 500, true), (player.bar.fillAmount, player.queimadinho.isPlaying));
		var box = Touch(player, "lifebox");
		Touch(player, "bum");
		Host.Run(1);
		var body = player.GetComponent<Rigidbody>();
		// The life box adds 10 (435 to 445) and is destroyed; an explosion freezes the body and
		// plays bum.
		Assert.Equal((445f / 500, true, true, true), (player.bar.fillAmount, box == null, body.isKinematic, player.anim.GetBool("bum")));
		Host.RunSeconds(2.1);
		// The body is released within 2.1 s, and burning ends by 5.1 s.
		Assert.False(body.isKinematic);
		Host.RunSeconds(3);
		Assert.False(player.queimadinho.isPlaying);

		for (int i = 0; i < 12; i++) Touch(player, "bossatk");
		Host.Run(1);
		// Twelve boss attacks kill the player: death animations, fade, death sound, score lock and
		// music off.
		Assert.True(player.anim.GetBool("dead") && player.animgun.GetBool("dead") && player.fadedead.activeSelf && player.deadaud.activeSelf);
		Assert.True(Movement.lockscore && !player.audstodesactvatewhendead[0].activeSelf);
		Host.RunSeconds(11.9);
		Assert.True(player != null);
		Host.RunSeconds(0.2);
		// Between 11.9 and 12.1 s after death, the player is removed and level 2, "survest", loads
		// again.
		Assert.True(player == null && Application.loadedLevel == 2 && Application.loadedLevelName == "survest");
		player = MakePlayer();
		// RestartSurvivor leaves the player in place in "survest", but in "Survivor" it removes
		// the player and reloads that scene.
		player.RestartSurvivor();
		Host.Run(1);
		Assert.True(player != null);
		Application.LoadLevel("Survivor");
		Host.Run(1);
		player = MakePlayer();
		player.RestartSurvivor();
		Host.Run(1);
		Assert.True(player == null && Application.loadedLevelName == "Survivor");
	}

	[Fact]
	public void Movement_exits_the_level_triggers_the_cutscene_and_slows_time_on_some_shots()
	{
		Application.LoadLevel("test");
		Host.Run(1);
		var player = MakePlayer();
		var trigger = Touch(player, "triggercut");
		Host.Run(1);
		// triggercut sets the cutscene flag and is destroyed.
		Assert.True(democontroller.triggerplayercut && trigger == null);

		UnityEngine.Random.InitState(2);
		CrossPlatformInputManager.SetButtonDown("Fire");
		// With seed 2, a shot eventually drops the time scale and the audio pitch to 0.4.
		RunUntil(() => Time.timeScale == 0.4f);
		Assert.Equal(0.4f, player.GetComponent<AudioSource>().pitch);
		CrossPlatformInputManager.SetButtonUp("Fire");
		Host.RunSeconds(0.55);
		// Both return to 1 within 0.55 s after firing stops.
		Assert.Equal((1f, 1f), (Time.timeScale, player.GetComponent<AudioSource>().pitch));

		Touch(player, "passadordenivel1");
		Host.Run(1);
		// passadordenivel1 loads "canvas1_car".
		Assert.Equal("canvas1_car", Application.loadedLevelName);
	}

	[Fact]
	public void Playerinthecarside_aims_within_its_limits_fires_reloads_and_slows_time()
	{
		UnityEngine.Random.InitState(5);
		var turret = Make<playerinthecarside>(p =>
		{
			// The asserts below show these as limits: -10 and 10 for x, -20 and 20 for y.
			p.directions = new[] { -10f, 10f, -20f, 20f };
			p.turnSpeed = 1;
			p.rotspeed = 1;
			p.umprate = 0.1f;
			p.pentes = new[] { 2 };
			p.tocomarma = new bool[1];
			p.audiosaux = new AudioClip[1];
		}, typeof(AudioSource));
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Host.Run(30);
		// Held axes reach the limits: x of 350 is -10 wrapped into 0–360, and y is 20.
		Assert.Equal(350, turret.transform.localEulerAngles.x, 1);
		Assert.Equal(20, turret.transform.localEulerAngles.y, 1);

		Host.Press(KeyCode.B);
		Host.RunSeconds(0.15);
		// Two bullets empty the two-round magazine to -1 within 0.15 s and shake the camera.
		Assert.Equal((2, -1, true), (Count("bullet(Clone)"), turret.pentes[0], turret.cam.GetBool("shake")));
		Host.RunSeconds(1);
		// A second later, the reload has put more than 20 rounds back.
		Assert.True(turret.pentes[0] > 20);
		RunUntil(() => Time.timeScale == 0.5f);
		Host.RunSeconds(0.55);
		Host.Release(KeyCode.B);
		Host.Run(1);
		// Slow motion at 0.5 and the shake both end within 0.55 s after B is released.
		Assert.Equal((1f, false), (Time.timeScale, turret.cam.GetBool("shake")));
		Host.Press(KeyCode.B);
		RunUntil(() => Time.timeScale == 0.5f);
		Host.Release(KeyCode.B);
		Make<pause>().Pause();
		Host.RunSeconds(0.55);
		// When pause comes during slow motion, the end of slow motion leaves the pause time scale
		// of 0.05 in place.
		Assert.Equal((0.05f, false), (Time.timeScale, turret.cam.GetBool("shake")));
	}

	[Fact]
	public void Bullet_flies_sparks_on_walls_jitters_after_a_gordao_and_expires()
	{
		var bullet = Make<bulletscript>(b => b.shootForce = 10, typeof(Rigidbody));
		Host.RunSeconds(1);
		// A shootForce of 10 carries the bullet 10 units along z in 1 s.
		Assert.Equal(10, bullet.transform.position.z, 1);
		Touch(bullet, "wall");
		Host.Run(1);
		// A wall hit removes the bullet and leaves one spark.
		Assert.True(bullet == null && Count("faisca(Clone)") == 1);

		bullet = Make<bulletscript>(b => b.shootForce = 10, typeof(Rigidbody));
		Host.Run(1);
		Touch(bullet, "gordao");
		Host.Run(1);
		// After a gordao hit the bullet drifts off x 0, and it is gone within 3 s.
		Assert.NotEqual(0, bullet.transform.position.x);
		Host.RunSeconds(3);
		Assert.True(bullet == null);
	}

	[Fact]
	public void Granada_floats_for_five_frames_sticks_to_a_zombie_and_explodes()
	{
		var grenade = Make<granada>(null, typeof(Rigidbody));
		var body = grenade.GetComponent<Rigidbody>();
		Host.Run(4);
		// Gravity stays off for the first four frames and turns on with the fifth.
		Assert.False(body.useGravity);
		Host.Run(1);
		Assert.True(body.useGravity);
		var zombie = Touch(grenade, "zombie");
		zombie.transform.position = new Vector3(4, 0, 2);
		Host.Run(1);
		// Once stuck, the grenade follows the zombie to x 4.
		Assert.Equal(4, grenade.transform.position.x);
		Host.RunSeconds(2);
		// It explodes within 2 s, leaving one explosion.
		Assert.True(grenade == null && Count("bum(Clone)") == 1);
	}

	[Fact]
	public void Molotov_falls_bursts_in_three_stages_and_burns_out()
	{
		var molotov = Make<moloktovcontrol>(m => { m.speed = 10; m.therange = 0.5f; m.secondrate = 1; m.thirdrate = 1; },
			typeof(Rigidbody), typeof(CapsuleCollider), typeof(MeshRenderer));
		var body = molotov.GetComponent<Rigidbody>();
		Host.RunSeconds(2.4);
		// For the first 2.4 s the bottle is pushed up and forward without gravity and with the
		// light off; gravity is on by 2.6 s.
		Assert.True(body.addedForce.x > 0 && body.addedForce.y > 0 && !body.useGravity && !molotov.lt.enabled);
		Host.RunSeconds(0.2);
		Assert.True(body.useGravity);
		Touch(molotov, "floor");
		// Floor contact starts the first stage, freezes the body and hides the mesh.
		Assert.True(molotov._1stcontact.isPlaying && molotov._1stcontactpt2.isPlaying && body.isKinematic && !molotov.GetComponent<MeshRenderer>().enabled);
		Host.RunSeconds(1.05);
		// Stage two starts within 1.05 s and turns the light on; stage three follows a second
		// later and makes the collider a trigger.
		Assert.True(molotov._2stcontact.isPlaying && molotov.lt.enabled && !molotov._3stcontact.isPlaying);
		Host.RunSeconds(1);
		Assert.True(molotov._3stcontact.isPlaying && molotov.GetComponent<CapsuleCollider>().isTrigger);
		Host.RunSeconds(1.6);
		// The light range reaches 10 by then, and the molotov is destroyed within the next 0.5 s.
		Assert.Equal(10, molotov.lt.range, 0);
		Host.RunSeconds(0.5);
		Assert.True(molotov == null);
	}

	carro MakeCar(string scene)
	{
		Application.LoadLevel(scene);
		Host.Run(1);
		// A black canvas group tagged pretolindo starts at alpha 0; later asserts read the car's
		// overlay through car.black.
		var black = new GameObject("black") { tag = "pretolindo" }.AddComponent<CanvasGroup>();
		black.alpha = 0;
		return Make<carro>(c => { c.life = 500; c.cv2.alpha = 0; });
	}

	[Fact]
	public void Carro_takes_damage_fades_to_black_meets_the_monster_once_and_exits()
	{
		var car = MakeCar("carro1");
		Touch(car, "zombie");
		Touch(car, "monstro", "OnCollisionStay");
		Host.Run(1);
		// A zombie hit and a monstro contact together take 2.7 of 500.
		Assert.Equal(497.3f / 500, car.img.fillAmount, 4);
		Touch(car, "ativarmonstro");
		Touch(car, "ativarmonstro");
		Host.Run(1);
		// Two activations spawn only one monster and set zombiescontrolcar.dont.
		Assert.True(Count("monstro(Clone)") == 1 && zombiescontrolcar.dont);
		var black = car.black;
		Host.RunSeconds(59.9);
		Assert.Equal((false, 0f), (black.gameObject.activeSelf, black.alpha));
		Host.RunSeconds(1);
		// The black overlay stays off up to 59.9 s, and by 60.9 s it is on and past 0.4.
		Assert.True(black.gameObject.activeSelf && black.alpha > 0.4f);
		Touch(car, "passou");
		Host.Run(1);
		// passou in carro1 loads "canvas2_test".
		Assert.Equal("canvas2_test", Application.loadedLevelName);
	}

	[Fact]
	public void Carro_dies_and_restarts_its_level()
	{
		var car = MakeCar("carro2");
		Touch(car, "ativarmonstro");
		car.life = -1;
		Host.RunSeconds(1);
		// With life below zero, the light comes on, cv1 hides and cv2 fades in past 0.4 within 1
		// s.
		Assert.True(car.lt.enabled && !car.cv1.activeSelf && car.cv2.alpha > 0.4f);
		Host.RunSeconds(2.1);
		// By 3.1 s the car is gone and "carro2" has reloaded.
		Assert.True(car == null && Application.loadedLevelName == "carro2");
		MakeCar("carro2");
		Host.Run(1);
		// A new car in the reloaded scene leaves dont false, even though the monster was activated
		// before.
		Assert.False(zombiescontrolcar.dont);
	}

	[Fact]
	public void Camdeathbroken_breaks_the_screen_and_fades()
	{
		var cam = Make<camdeathbroken>(c => c.brokeglass.SetActive(false), typeof(ScreenOverlay));
		cam.GetComponent<ScreenOverlay>().enabled = false;
		Time.timeScale = 0.4f;
		cam.fadeout.SetActive(false);
		cam.broke();
		// broke turns on the overlay and the broken glass, hides both HUD canvases and resets the
		// time scale from 0.4 to 1.
		Assert.True(cam.GetComponent<ScreenOverlay>().enabled && cam.brokeglass.activeSelf && !cam.Canvashud.activeSelf && !cam.Canvasmob.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Host.RunSeconds(4.9);
		Assert.False(cam.fadeout.activeSelf);
		Host.RunSeconds(0.2);
		// The fade-out object appears between 4.9 and 5.1 s.
		Assert.True(cam.fadeout.activeSelf);
	}
}
