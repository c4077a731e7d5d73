// Stand-in of the engine: objects, components, behaviours and the transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }
		internal virtual bool Gone => destroyed;

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (a is null || b is null) return (a is null || a.Gone) && (b is null || b.Gone);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (obj is null) return;
			double at = Host.time + t;
			if (!Host.doomed.TryGetValue(obj, out var was) || at < was) Host.doomed[obj] = at;
		}

		/// <summary>
		/// A component fails this cast and throws here, whereas Unity keeps the component's whole
		/// object across loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		// Copies the object with its components and their field values; references to the
		// original's own parts point at the copy's.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)", false) { tag = original.tag, active = original.active };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			var map = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
			foreach (var c in original.components.Skip(1))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				map[c] = k;
				copy.components.Add(k);
			}
			foreach (var k in copy.components.Skip(1))
				for (var t = k.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(k);
						if (v == null) continue;
						if (map.TryGetValue(v, out var to)) f.SetValue(k, to);
						else if (v is Array a)
						{
							var n = (Array)a.Clone();
							for (int i = 0; i < n.Length; i++)
								if (n.GetValue(i) is object e && map.TryGetValue(e, out var te)) n.SetValue(te, i);
							f.SetValue(k, n);
						}
						else if (v.GetType().Namespace == "System.Collections.Generic") f.SetValue(k, Activator.CreateInstance(v.GetType(), v));
					}
			Host.Wake(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, template, kept;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool template)
		{
			this.name = name;
			this.template = template;
			components.Add(new Transform { gameObject = this });
			if (!template) Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;

		// Deactivating an object stops its behaviours' coroutines, as the engine does; invokes stay.
		public void SetActive(bool value)
		{
			active = value;
			if (!value) Host.waiting.RemoveAll(r => r.method == null && r.owner.gameObject == this);
			Host.Wake(this);
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Wake(this);
			return c;
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.active && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.active && o.tag == tag);

		// Calls the named method on every behaviour of the object, as the engine delivers contacts.
		public void SendMessage(string methodName, object value)
		{
			// A method name that no behaviour has is skipped silently here; Unity's SendMessage
			// logs an error by default when nothing receives it.
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Host.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Gone => destroyed || gameObject.destroyed;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// An inactive object starts no coroutine, and deactivating it stops them (SetActive).
		public void StartCoroutine(IEnumerator routine)
		{
			// Unity returns a Coroutine and logs an error when the object is inactive; here the
			// call returns nothing and stays silent.
			if (gameObject.active) Host.Step(new Host.Routine { owner = this, routine = routine });
		}
		public void Invoke(string methodName, float time) =>
			Host.waiting.Add(new Host.Routine { owner = this, method = methodName, at = Host.time + time, frame = Host.frame });
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		// Nothing is parented here, so local angles are the world ones.
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
