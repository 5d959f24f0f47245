// Stand-in for Unity's GameObject, Component and MonoBehaviour, and (EngineLoop, which Unity has
// no call for) the host's side of the engine loop: Awake, OnEnable, Start, coroutines and time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		/// <summary>
		/// A settable field here; in Unity gameObject is a read-only property.
		/// </summary>
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		/// <summary>
		/// This stub runs the first step even on an inactive object, unlike Unity, which refuses to
		/// start a coroutine there.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.Run(this, routine);
		internal void Send(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
	}

	public class GameObject
	{
		public string name, tag;
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			EngineLoop.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf && component is MonoBehaviour b) EngineLoop.Enable(b);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				if (value) EngineLoop.Enable(b);
				else EngineLoop.Stop(b);
			}
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		/// <summary>
		/// An undefined tag gives null here, while Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.Find(o => o.activeSelf && o.tag == tag);
	}

	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static float now;

		public static IReadOnlyList<GameObject> Objects => objects;

		internal static void Enable(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				b.Send("Awake");
				starting.Add(b);
			}
			b.Send("OnEnable");
		}

		/// <summary>Runs pending Starts, then moves the clock on, resuming due coroutines in time order.</summary>
		public static void Advance(float seconds)
		{
			foreach (MonoBehaviour b in starting.Where(b => b.gameObject.activeSelf).ToList())
			{
				starting.Remove(b);
				b.Send("Start");
			}
			float end = now + seconds;
			while (waiting.Count > 0)
			{
				var next = waiting.OrderBy(w => w.due).First();
				if (next.due > end) break;
				waiting.Remove(next);
				now = next.due;
				Step(next.owner, next.routine);
			}
			now = end;
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			Step(owner, routine);
			return new Coroutine();
		}

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext() && owner.gameObject.activeSelf)
				waiting.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		internal static void Stop(MonoBehaviour b) => waiting.RemoveAll(w => w.owner == b);

		public static void Clear()
		{
			objects.Clear();
			waiting.Clear();
			starting.Clear();
			now = 0;
		}
	}
}
