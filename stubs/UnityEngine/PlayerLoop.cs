// Stand-in for the Unity engine's player loop: the scene load, the frames, coroutines, Instantiate
// and Destroy, with Time, Application (on the Android platform), Debug, Input and Resources.
// PlayerLoop.Frame and Run, and Resources.Register and Input.PressKey, are the host's side, where
// the engine would act.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static readonly List<(GameObject, double)> destroying = new List<(GameObject, double)>();
		internal static bool loaded;
		internal static double time;
		internal static int frameCount;

		// Set by Application.Quit; Run stops there.
		public static bool quit;

		// Unloads everything, so that the host can build a new scene.
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				MarkDestroyed(gameObject);
			coroutines.Clear();
			starting.Clear();
			destroying.Clear();
			Resources.assets.Clear();
			Physics2D.touching.Clear();
			Input.keysDown.Clear();
			loaded = quit = false;
			time = 0;
			frameCount = 0;
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0 && !quit; frames--)
				Frame();
		}

		public static void Frame()
		{
			if (!loaded)
			{
				loaded = true;
				foreach (GameObject gameObject in objects.ToArray())
					if (gameObject.transform.parent is null)
						Activate(gameObject);
			}
			frameCount++;
			foreach (MonoBehaviour behaviour in starting.ToArray())
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					starting.Remove(behaviour);
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			// Each frame sends only Start and Update, and physics steps exactly once; Unity also
			// calls FixedUpdate and LateUpdate and can run several fixed steps, or none, in one
			// frame.
			Physics2D.Step();
			Resume(c => c.wait is WaitForFixedUpdate);
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components.ToArray())
					if (component is MonoBehaviour behaviour && behaviour.started && behaviour.enabled && gameObject.activeInHierarchy && !gameObject.destroyed)
						behaviour.Send("Update");
			Resume(c => c.wait is null && c.frame < frameCount || c.wait is WaitForSeconds && time >= c.until - 1e-6 || c.wait is Coroutine inner && inner.done);
			Resume(c => c.wait is WaitForEndOfFrame);
			foreach ((GameObject gameObject, double at) in destroying.ToArray())
			{
				if (at <= time + 1e-6)
				{
					destroying.Remove((gameObject, at));
					DestroyNow(gameObject);
				}
			}
			time += Time.deltaTime;
			Input.keysDown.Clear();
		}

		static void Resume(Predicate<Coroutine> due)
		{
			foreach (Coroutine coroutine in coroutines.FindAll(due))
				coroutine.Step();
		}

		internal static void StopCoroutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine coroutine in coroutines.FindAll(which))
			{
				coroutine.done = true;
				coroutines.Remove(coroutine);
			}
		}

		// Awake and OnEnable for an object that has just become active, and its children.
		internal static void Activate(GameObject gameObject)
		{
			if (!loaded || !gameObject.activeInHierarchy || !objects.Contains(gameObject))
				return;
			foreach (Component component in gameObject.components.ToArray())
				if (component is MonoBehaviour behaviour)
					Wake(behaviour);
			foreach (Transform child in gameObject.transform.children.ToArray())
				Activate(child.gameObject);
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				behaviour.Send("Awake");
				starting.Add(behaviour);
			}
			if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				behaviour.Send("OnEnable");
		}

		internal static void Deactivate() =>
			StopCoroutines(c => !c.owner.gameObject.activeInHierarchy);

		// A registered prefab leaves the scene: it is only a template.
		internal static void Forget(GameObject gameObject)
		{
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children)
				Forget(child.gameObject);
		}

		static void DestroyNow(GameObject gameObject)
		{
			if (gameObject.destroyed)
				return;
			gameObject.transform.parent?.children.Remove(gameObject.transform);
			MarkDestroyed(gameObject);
			StopCoroutines(c => c.owner.destroyed);
			starting.RemoveAll(b => b.destroyed);
		}

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform.children)
				MarkDestroyed(child.gameObject);
		}

		// Copies a game object with its children and components; fields that point inside the
		// original point into the copy.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = CopyTree(original, null, copies);
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
				{
					// All instance fields but NonSerialized ones are copied, private ones
					// included; Unity's Instantiate copies only serialized fields, so there
					// private fields without SerializeField keep their defaults.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.IsDefined(typeof(NonSerializedAttribute), false))
							continue;
						object value = field.GetValue(pair.Key);
						if (value is Object inside && copies.TryGetValue(inside, out Object copy))
							value = copy;
						field.SetValue(pair.Value, value);
					}
				}
			}
			return clone;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name, original.transform.GetType()) { tag = original.tag, active = original.active };
			copy.transform.SetParent(parent);
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
			{
				if (component is Transform)
					continue;
				Component added = (Component)Activator.CreateInstance(component.GetType());
				added.gameObject = copy;
				copy.components.Add(added);
				copies[component] = added;
			}
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, copy.transform, copies);
			copies[original] = copy;
			return copy;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs to the next yield and notes what it waits for.
		internal void Step()
		{
			if (done)
				return;
			if (!routine.MoveNext())
			{
				done = true;
				PlayerLoop.coroutines.Remove(this);
				return;
			}
			wait = routine.Current;
			frame = PlayerLoop.frameCount;
			if (wait is WaitForSeconds seconds)
				until = PlayerLoop.time + seconds.seconds;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public static class Time
	{
		/// <summary>
		/// The frame time is fixed at one over targetFrameRate, 1/60 when it is unset, so every run
		/// takes the same steps; Unity measures the real time each frame took.
		/// </summary>
		public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
		public static float fixedDeltaTime => 0.02f;
		public static float time => (float)PlayerLoop.time;
	}

	public enum RuntimePlatform
	{
		Android = 11,
		IPhonePlayer = 8
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		// The stand-in plays the Android build.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>
		/// Only prints the URL; Unity hands it to the platform to open.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			// Only sets the flag that Run checks; Unity closes the running player.
			PlayerLoop.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		// The host's part: the key is down for the next frame.
		public static void PressKey(KeyCode key) => keysDown.Add(key);
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

		// The host's part: a registered game object is a prefab, which gets no messages.
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject prefab)
				PlayerLoop.Forget(prefab);
		}
	}
}
