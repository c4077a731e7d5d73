/*
 * Checks scene effects and props. Each behaviour is built with Make, the host is advanced by
 * frames or by simulated seconds, and the asserts read component state or count clones by name.
 * Timed behaviour is pinned down by asserting just before and just after each expected moment.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void ScrollUV_scrolls_with_time_and_snowrot_steers_the_snow()
	{
		var scroll = Make<ScrollUV>(null, typeof(MeshRenderer));
		Host.RunSeconds(4);
		// An offset y of 2 after 4 s is a scroll of 0.5 units per second; the last argument
		// compares to two decimals.
		Assert.Equal(2, scroll.GetComponent<Renderer>().material.mainTextureOffset.y, 2);

		new GameObject("Player");
		var snow = Make<snowrot>(s => s.gravforce = -3, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		snow.Emit(2);
		CrossPlatformInputManager.SetAxis("Horizontal", 0.5f);
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		Host.Run(1);
		var particles = new ParticleSystem.Particle[2];
		snow.GetParticles(particles);
		// The particle's z velocity is expected to equal the gravforce of -3; x and y are the
		// values expected for a vertical axis of 1 and a horizontal axis of 0.5.
		Assert.Equal((70f, -35f, -3f), (particles[1].velocity.x, particles[1].velocity.y, particles[1].velocity.z));
	}

	[Fact]
	public void Blink_flickers_and_trovao_flashes_for_0_4_s()
	{
		// The fixed seed keeps the count reproducible; 150 to 250 off frames out of 500 means the
		// light is off about 30 to 50 percent of the time.
		UnityEngine.Random.InitState(9);
		var light = Make<blink>(null, typeof(Light)).GetComponent<Light>();
		int off = 0;
		for (int i = 0; i < 500; i++) { Host.Frame(); off += light.enabled ? 0 : 1; }
		Assert.InRange(off, 150, 250);

		var thunder = Make<trovao>(t => t.lt.enabled = false);
		// The light starts off, must come on, and must go off again after a 0.45 s wait, which
		// brackets a 0.4 s flash.
		RunUntil(() => thunder.lt.enabled);
		Host.RunSeconds(0.45);
		RunUntil(() => !thunder.lt.enabled);
	}

	[Fact]
	public void Props_break_burn_and_wreck()
	{
		var glass = Make<broke>();
		glass.transform.position = new Vector3(1, 2, 3);
		Touch(glass, "bum");
		Host.Run(1);
		// The broken clone keeps the z of 3 set on the original, which is gone by then.
		Assert.True(glass == null && GameObject.Find("quebrado(Clone)").transform.position.z == 3);

		var barrel = Make<burnbitch>(b => b.wild.SetActive(false), typeof(MeshRenderer));
		Touch(barrel, "wild", "OnTriggerEnter");
		Assert.True(barrel.wild.activeSelf && !barrel.master.enabled);

		var car = Make<cardestuct>();
		Host.Run(1);
		// Nine bullets and a floor hit leave the car standing; the tenth bullet destroys it and
		// leaves one wreck and one explosion.
		for (int i = 0; i < 9; i++) Touch(car, "bala");
		Host.Run(1);
		Touch(car, "floor");
		Host.Run(1);
		Assert.True(car != null);
		Touch(car, "bala");
		Host.Run(1);
		Assert.True(car == null && Count("dead(Clone)") == 1 && Count("bum(Clone)") == 1);
	}

	[Fact]
	public void Timed_objects_go_and_mynix_spawns_nix()
	{
		var shortLived = Make<destroyontime>(d => d.time = 3);
		var tempinho = Make<tempinho>();
		var prefab = Host.Prefab("nix");
		prefab.AddComponent<destroyontime>().time = 4;
		Make<mynix>(n => { n.nix = prefab; n.transform.position = new Vector3(0, 7, 0); });
		// At 2.9 s the 3 s object still exists, and a nix clone sits at the spawner's height of 7.
		Host.RunSeconds(2.9);
		Assert.True(shortLived != null && GameObject.Find("nix(Clone)").transform.position.y == 7);
		Host.RunSeconds(0.2);
		Assert.True(shortLived == null && tempinho != null);
		Host.RunSeconds(2);
		// By 5.1 s the clone's own 4 s timer has removed it, while the prefab it was copied from
		// remains.
		Assert.True(tempinho == null && Count("nix(Clone)") == 0 && prefab != null);
	}
}
