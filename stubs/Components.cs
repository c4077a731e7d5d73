// Stand-in of the engine: physics, rendering, sound, particles and UI parts, kept as records.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, addedForce;
		public bool isKinematic, useGravity = true;
		/// <summary>
		/// AddForce only adds into addedForce here, a field Unity lacks; Unity's Rigidbody applies
		/// the force to the body's motion during physics.
		/// </summary>
		public void AddForce(Vector3 force) => addedForce += force;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }

	// A contact, as the host delivers it to OnCollisionEnter and OnCollisionStay.
	public class Collision
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }

	public class Light : Behaviour
	{
		public float range;
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Shader shader;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class CanvasGroup : Component
	{
		float a = 1;
		public float alpha { get => a; set => a = Mathf.Clamp(value, 0, 1); }
		public bool interactable = true, blocksRaycasts = true;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		T Get<T>(string name) => values.TryGetValue(name, out var v) ? (T)v : default;
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetInteger(string name, int value) => values[name] = value;
		public void SetTrigger(string name) => values[name] = true;
		public bool GetBool(string name) => Get<bool>(name);
		public float GetFloat(string name) => Get<float>(name);
		public int GetInteger(string name) => Get<int>(name);
	}

	public class AudioClip : Object { }
	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		float v = 1;
		public float volume { get => v; set => v = Mathf.Clamp(value, 0, 1); }
		public float pitch = 1;
		public bool isPlaying;
		// How many times Play started the sound from its beginning, a record for the tests.
		internal int plays;
		/// <summary>
		/// isPlaying stays true once set here, whereas in Unity it turns false when the sound ends.
		/// </summary>
		public void Play() { isPlaying = true; plays++; }
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}

	public class ParticleEmitter : Component { }

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 velocity;
		}

		readonly List<Particle> particles = new List<Particle>();
		public bool isPlaying;
		public float emissionRate;
		public int particleCount => particles.Count;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Emit(int count)
		{
			for (int i = 0; i < count; i++) particles.Add(new Particle());
		}
		public int GetParticles(Particle[] into)
		{
			int n = System.Math.Min(into.Length, particles.Count);
			particles.CopyTo(0, into, 0, n);
			return n;
		}
		public void SetParticles(Particle[] from, int size)
		{
			particles.Clear();
			for (int i = 0; i < size; i++) particles.Add(from[i]);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
		public bool raycastTarget = true;
	}
}
