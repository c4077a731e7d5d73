using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh stand-in, with the scripts' static fields back at their defaults.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		foreach (var t in typeof(Movement).Assembly.GetTypes())
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
	}

	protected static int Count(string name) => Host.objects.Count(o => o.name == name);

	// The host delivers a contact from a new object with that tag.
	protected static GameObject Touch(Component target, string tag, string message = "OnCollisionEnter")
	{
		var other = new GameObject(tag) { tag = tag };
		target.gameObject.SendMessage(message, message == "OnTriggerEnter" ? other.AddComponent<BoxCollider>() : new Collision(other));
		return other;
	}

	protected static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 20000 && !done(); i++) Host.Frame();
		Assert.True(done());
	}

	protected static T[] Parts<T>(int count) where T : Component
	{
		var parts = new T[count];
		for (int i = 0; i < count; i++)
		{
			var go = new GameObject(typeof(T).Name + i);
			parts[i] = go.GetComponent<T>() ?? go.AddComponent<T>();
		}
		return parts;
	}

	// Builds an object holding the script (and the parts it asks for), fills the public fields a
	// scene would with objects of their own, lets wire set the rest, then activates it.
	protected static T Make<T>(Action<T> wire = null, params Type[] parts) where T : MonoBehaviour
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		foreach (var p in parts) go.AddComponent(p);
		var script = go.AddComponent<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var type = f.FieldType;
			if (f.GetValue(script) != null || type.Assembly != typeof(GameObject).Assembly || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
			if (type == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
			else if (type == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(type)) f.SetValue(script, new GameObject(f.Name).AddComponent(type));
			else f.SetValue(script, Activator.CreateInstance(type));
		}
		wire?.Invoke(script);
		go.SetActive(true);
		return script;
	}
}
