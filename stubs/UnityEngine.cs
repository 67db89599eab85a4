// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the example call.
// In place of the engine's own loop, Engine starts the scripts and plays frames of 0.02 s on a game clock,
// in which due coroutines resume and due invokes fire. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		// Takes the object out of the scene; Engine drops its coroutines and invokes
		public static void Destroy (Object obj) {
			Engine.objects.Remove ((GameObject) obj);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy (GameObject owner) {
			Component copy = (Component) MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		// Runs to the first yield at once
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Task (this, routine, null, 0f));
		}

		public void StartCoroutine (string method) {
			StartCoroutine ((IEnumerator) Engine.Call (this, method));
		}

		public void Invoke (string method, float delay) {
			InvokeRepeating (method, delay, 0f);
		}

		public void InvokeRepeating (string method, float delay, float rate) {
			Engine.Task task = new Engine.Task (this, null, method, rate);
			task.due = Engine.time + delay;
			Engine.tasks.Add (task);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class GameObject : Object {

		public string tag;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		// Joins the scene
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T) components.Find (component => component is T);
		}

		// An inactive object is not started and not found
		public void SetActive (bool value) {
			activeSelf = value;
		}

		// Calls the method on each component that has it
		public void SendMessage (string method) {
			foreach (Component component in components.ToArray ())
				Engine.Call (component, method);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (go => go.activeSelf && go.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (go => go.activeSelf && go.tag == tag);
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform FindChild (string name) {
			GameObject child = Engine.objects.Find (go => go.transform.parent == this && go.name == name);
			return child == null ? null : child.transform;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public class Random {

		static System.Random random = new System.Random ();

		// max excluded
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float) random.NextDouble () * (max - min);
		}
	}

	// Keeps the saves in a text file in the working directory, a line a key
	public static class PlayerPrefs {

		public const string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load () {
			Dictionary<string, string> prefs = new Dictionary<string, string> ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int tab = line.IndexOf ('\t');
					prefs[line.Substring (0, tab)] = line.Substring (tab + 1);
				}
			return prefs;
		}

		public static string GetString (string key) {
			string value;
			return Load ().TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value) {
			Dictionary<string, string> prefs = Load ();
			prefs[key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pref in prefs)
				lines.Add (pref.Key + "\t" + pref.Value);
			File.WriteAllLines (path, lines);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// The renderer is not rebuilt: emitted particles are only counted
	public class ParticleSystem : Component {

		public int particleCount;

		public void Emit (int count) {
			particleCount += count;
		}
	}

	// Sign-in succeeds at once; the boards are kept here, the last score of each
	public class LocalUser {

		public bool authenticated;

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			callback (true);
		}
	}

	public static class Social {

		public static LocalUser localUser = new LocalUser ();
		public static Dictionary<string, long> scores = new Dictionary<string, long> ();

		public static void ReportScore (long score, string board, Action<bool> callback) {
			if (localUser.authenticated)
				scores[board] = score;
			callback (localUser.authenticated);
		}

		public static void ShowLeaderboardUI () {
			foreach (KeyValuePair<string, long> board in scores)
				Debug.Log (board.Key + ": " + board.Value);
		}
	}

	// The stand-in's own loop, in place of the engine's
	public static class Engine {

		internal class Task {

			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float rate;
			public double due;

			public Task (MonoBehaviour owner, IEnumerator routine, string method, float rate) {
				this.owner = owner;
				this.routine = routine;
				this.method = method;
				this.rate = rate;
			}
		}

		const float frame = 0.02f;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Task> tasks = new List<Task> ();
		public static double time;

		// Starts what is not started yet, then plays the frames that fit in the seconds
		public static void Run (float seconds) {
			StartAll ();
			for (int i = (int) Math.Round (seconds / frame); i > 0; i--) {
				time += frame;
				StartAll ();
				foreach (Task task in tasks.ToArray ()) {
					if (!objects.Contains (task.owner.gameObject))
						tasks.Remove (task);
					else if (task.due <= time + 0.001)
						Fire (task);
				}
			}
		}

		// Empties the scene and signs out, for a restart
		public static void Clear () {
			objects.Clear ();
			tasks.Clear ();
			time = 0;
			Social.localUser.authenticated = false;
		}

		internal static void StartAll () {
			foreach (GameObject go in objects.ToArray ())
				foreach (Component component in go.components.ToArray ()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (go.activeSelf && behaviour != null && !behaviour.started) {
						behaviour.started = true;
						Call (behaviour, "Start");
					}
				}
		}

		static void Fire (Task task) {
			tasks.Remove (task);
			if (task.routine != null) {
				Resume (task);
				return;
			}
			Call (task.owner, task.method);
			if (task.rate > 0f) {
				task.due += task.rate;
				tasks.Add (task);
			}
		}

		// Steps the coroutine to its next yield and waits as long as that asks
		internal static void Resume (Task task) {
			if (task.routine.MoveNext ()) {
				WaitForSeconds wait = task.routine.Current as WaitForSeconds;
				task.due = time + (wait == null ? 0f : wait.seconds);
				tasks.Add (task);
			}
		}

		// Calls a parameterless instance method by its name, where the target has one
		internal static object Call (object target, string method) {
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return info == null ? null : info.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
