/*
 * Exercises chasing zombies, corpses and two bosses. MakeZombie wires each follow with four part
 * transforms, two burst prefabs and a burnt prefab, so that its death paths have something to
 * spawn. Tests drive state with touches tagged as bullets, explosions, fire or the car. They then
 * read the agent, the animator, static scores and the host's pending calls. Several tests load a
 * named level first, because the kill score is read from a different controller in "survest" and
 * in "survtrain".
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : SceneTest
{
	/// <summary>
	/// Places a Player-tagged object at the given z; tests move it later through the returned
	/// transform.
	/// </summary>
	static Transform MakePlayer(float z) => new GameObject("Player") { tag = "Player", transform = { position = new Vector3(0, 0, z) } }.transform;

	/// <summary>
	/// life defaults to 1, so a single bullet kills; the big zombies are given 5.
	/// </summary>
	follow MakeZombie(string tag, float life = 1) => Make<follow>(f =>
	{
		f.gameObject.tag = tag;
		f.life = life;
		f.locals = Parts<Transform>(4);
		f.mortocombum = new[] { new GameObject("burst"), new GameObject("burst") };
		f.mortocomfogo = new GameObject("burnt");
	}, typeof(Rigidbody), typeof(NavMeshAgent));

	[Fact]
	public void Follow_chases_beyond_7_5_and_attacks_within()
	{
		Movement.lifeaux = 500;
		var player = MakePlayer(20);
		var zombie = MakeZombie("zombie");
		Host.Run(1);
		// With the player 20 away, the zombie runs toward z 20 at speed 5 with the agent moving,
		// and one zombie sound is counted.
		Assert.Equal((20f, 5f, false, true), (zombie.agent.destination.z, zombie.agent.speed, zombie.agent.isStopped, zombie.anim.GetBool("run")));
		Assert.Equal(1, democontroller.zombaudsizecount);
		player.position = new Vector3(0, 0, 5);
		Host.Run(1);
		// At a distance of 5 it stops with speed 0 and swaps the run flag for attack.
		Assert.Equal((0f, true, true, false), (zombie.agent.speed, zombie.agent.isStopped, zombie.anim.GetBool("atk"), zombie.anim.GetBool("run")));
	}

	[Fact]
	public void Follow_dies_to_bullets_and_explosions_and_scores_unless_locked()
	{
		Application.LoadLevel("survest");
		Host.Run(1);
		var zombie = MakeZombie("zombie");
		Touch(zombie, "bala");
		Host.Run(2);
		Assert.True(zombie == null);
		// A bullet kill in "survest" leaves one corpse and two blood effects, adds 1 to that
		// level's score and returns the zombie sound count to 0.
		Assert.Equal((1, 1, 1, 1, 0), (Count("morto(Clone)"), Count("blood(Clone)"), Count("bloodcaho(Clone)"), Survestcontroller.score, democontroller.zombaudsizecount));

		Application.LoadLevel("survtrain");
		Host.Run(1);
		survtraincontroller.feedkilaux = new GameObject("feed").AddComponent<ParticleSystem>();
		// An explosion kill spawns one of the two burst prefabs instead of a corpse.
		Touch(MakeZombie("zombie"), "bum");
		Host.Run(2);
		Movement.lockscore = true;
		Touch(MakeZombie("zombie"), "bala");
		Host.Run(2);
		// With the score locked, the bullet kill still leaves a corpse and blood, but the score
		// stays at the 1 from the explosion kill.
		Assert.Equal((1, 1, 0, 0), (Count("burst(Clone)"), Count("morto(Clone)"), Count("blood(Clone)") - 1, survtraincontroller.score - 1));
		Assert.True(survtraincontroller.feedkilaux.isPlaying);
	}

	[Fact]
	public void Follow_big_ones_lose_1_a_bullet_and_fire_burns_them_down()
	{
		var monstro = MakeZombie("monstro", 5);
		var gordao = MakeZombie("gordao", 5);
		Touch(gordao, "floor");
		Touch(gordao, "Player");
		Touch(gordao, "bala");
		Touch(monstro, "bala");
		// Floor and Player contacts take no life; one bullet takes exactly 1 of 5 from both kinds.
		Assert.Equal((4f, 4f), (gordao.life, monstro.life));
		// Four more bullets bring monstro from 4 to 0, and it is gone by the final assert.
		for (int i = 0; i < 4; i++) Touch(monstro, "bala");

		var burning = MakeZombie("gordao", 0.01f);
		// A life of 0.01 lets fire alone finish the zombie; afterwards the fire object stays
		// active and one burnt body is left.
		Touch(burning, "wild", "OnTriggerEnter");
		Host.Run(7);
		Assert.True(burning == null && burning.wild.activeSelf && Count("burnt(Clone)") == 1 && monstro == null);
	}

	[Fact]
	public void Followcar_walks_to_the_player_attacks_and_dies_on_the_car()
	{
		MakePlayer(10);
		var zombie = Make<followcar>(f => f.locals = Parts<Transform>(4), typeof(Rigidbody));
		Host.RunSeconds(1);
		// After 1 s toward a player at z 10, it faces +z, has passed z 3 and runs; by 3 s it is
		// attacking.
		Assert.True(zombie.transform.forward.z > 0.99f && zombie.transform.position.z > 3 && zombie.anim.GetBool("run"));
		Host.RunSeconds(2);
		Assert.True(zombie.anim.GetBool("atk"));
		Touch(zombie, "car");
		Host.Run(2);
		Assert.True(zombie == null && Count("morto(Clone)") == 1 && Count("blood(Clone)") == 1);
	}

	[Fact]
	public void Deadzombie_groans_falls_sinks_and_sometimes_drops_a_perk()
	{
		UnityEngine.Random.InitState(4);
		var perks = new[] { new GameObject("life"), new GameObject("grenades") };
		var corpses = new deadzombie[30];
		// The first corpse is named as an explosion corpse, and the asserts below show that it
		// keeps animation choice 0.
		for (int i = 0; i < corpses.Length; i++)
			corpses[i] = Make<deadzombie>(d => { d.gore = new AudioClip[4]; d.perks = perks; if (i == 0) d.gameObject.name = "deadbum(Clone)"; }, typeof(AudioSource));
		Host.Run(10);
		// The other corpses play a groan and pick an animation from 1 to 5; the body sinks to y
		// -0.05 after 10 frames.
		Assert.True(corpses[1].aud.isPlaying && corpses[1].anim.GetInteger("choice") is >= 1 and <= 5);
		Assert.Equal(0, corpses[0].anim.GetInteger("choice"));
		Assert.Equal(-0.05f, corpses[1].body.position.y, 3);
		Host.RunSeconds(9.7);
		Assert.True(corpses[1] != null);
		Host.RunSeconds(0.2);
		// All thirty corpses outlive 9.7 s and are gone by 9.9 s.
		Assert.True(Array.TrueForAll(corpses, c => c == null));
		// With the fixed seed, between 1 and 10 perks drop across the thirty corpses.
		Assert.InRange(Count("life(Clone)") + Count("grenades(Clone)"), 1, 10);
	}

	[Fact]
	public void Lycan_runs_breathes_fire_flies_dropping_rocks_smashes_down_and_dies()
	{
		var player = MakePlayer(100);
		var boss = Make<lycan>(l => { l.lycanfloor.AddComponent<Animator>(); l.auds = new AudioClip[3]; }, typeof(NavMeshAgent), typeof(AudioSource), typeof(BoxCollider));
		var agent = boss.GetComponent<NavMeshAgent>();
		var floor = boss.lycanfloor.GetComponent<Animator>();
		Host.Run(1);
		// A player 100 away makes the boss run toward z 100 with the running sound at full volume.
		Assert.True(boss.correndo && agent.destination.z == 100 && boss.audrun.volume == 1);
		player.position = new Vector3(10, 0, 10);
		Host.Run(2);
		// Moving the player to (10, 0, 10) starts the flame: the agent stops and the floor
		// animator's flame flag is set.
		Assert.True(boss.flamethower.isPlaying && boss.flamethowerbox.gameObject.activeSelf && agent.isStopped && floor.GetBool("flame"));
		// The player is 45 degrees off the z axis, so facing it gives a forward.x of about 0.707.
		Assert.True(boss.transform.forward.x > 0.7f);
		Host.RunSeconds(10);
		// After 10 s of flame, the boss starts flying and its box collider turns off.
		Assert.True(!boss.flamethower.isPlaying && boss.startfly.isPlaying && !boss.GetComponent<BoxCollider>().enabled);
		Host.RunSeconds(5);
		Assert.True(boss.lycansky.activeSelf && !boss.lycanfloor.activeSelf);
		Host.RunSeconds(30.1);
		// During about 30 s of flight it drops 9 or 10 rocks, then lands with the collider back on
		// and smashes.
		Assert.InRange(Count("rock(Clone)"), 9, 10);
		Assert.True(boss.lycanfloor.activeSelf && boss.GetComponent<BoxCollider>().enabled && floor.GetBool("smash"));
		Host.RunSeconds(5.1);
		// After the smash it flames again, and exactly one Decision call is waiting, so the cycle
		// is not scheduled twice.
		Assert.True(boss.flamethower.isPlaying && !floor.GetBool("smash") && Host.waiting.Count(r => r.method == "Decision") == 1);

		Touch(boss, "bala");
		Touch(boss, "bum");
		Host.Run(1);
		// A bullet and an explosion together take 33 of 300, which leaves 267/300 on the bar.
		Assert.Equal(267f / 300, boss.lifebar.fillAmount, 4);
		for (int i = 0; i < 9; i++) Touch(boss, "bum");
		Host.Run(2);
		// Nine more explosions kill it, and one Reallydead call is pending.
		Assert.True(floor.GetBool("morto") && boss.cabou && Host.waiting.Count(r => r.method == "Reallydead") == 1);
		// The demo is flagged as finished only between 11.9 and 12.1 s after death, and the fire
		// has stopped by then.
		Host.RunSeconds(11.9);
		Assert.False(democontroller.terminou);
		Host.RunSeconds(0.2);
		Assert.True(democontroller.terminou && !boss.lycanfire.isPlaying);
	}

	[Fact]
	public void Tatuboss_faces_the_player_and_attacks_on_its_timing()
	{
		UnityEngine.Random.InitState(6);
		MakePlayer(-10).position = new Vector3(0, 5, -10);
		var boss = Make<tatuboss>(t => { t.tatu = new[] { new GameObject("tatu") }; t.tatuanims = Parts<Animator>(1); });
		var anim = boss.tatuanims[0];
		Host.Run(1);
		// With the player at (0, 5, -10), the boss turns to face -z and holds atk at -1 while
		// idle.
		Assert.True(boss.transform.forward.z < -0.99f && anim.GetInteger("atk") == -1);
		RunUntil(() => boss.can);
		// can does not become true before the first second.
		Assert.True(Time.time >= 1);
		RunUntil(() => !boss.can);
		float start = Time.time;
		Host.RunSeconds(1.05);
		// About 1 s after can clears, an attack index from 0 to 2 is set; a second later it is
		// back to -1.
		Assert.InRange(anim.GetInteger("atk"), 0, 2);
		Host.RunSeconds(1);
		Assert.Equal(-1, anim.GetInteger("atk"));
		RunUntil(() => boss.can);
		// The next chance comes about 7 s after the previous one was taken.
		Assert.Equal(7, Time.time - start, 1);
	}

	[Fact]
	public void Rockfall_is_pushed_down_and_explodes_on_the_floor()
	{
		var rock = Make<rockfallbossatk>(r => r.GetComponent<SphereCollider>().enabled = false, typeof(Rigidbody), typeof(SphereCollider));
		Host.RunSeconds(0.9);
		// For the first 0.9 s the rock is pushed down with its collider still off; the collider is
		// on by 1.1 s.
		Assert.True(rock.GetComponent<Rigidbody>().addedForce.y < 0 && !rock.GetComponent<SphereCollider>().enabled);
		Host.RunSeconds(0.2);
		Assert.True(rock.GetComponent<SphereCollider>().enabled);
		Touch(rock, "floor");
		Host.Run(1);
		// Hitting the floor removes the rock and leaves one explosion.
		Assert.True(rock == null && Count("bum(Clone)") == 1);
	}
}
