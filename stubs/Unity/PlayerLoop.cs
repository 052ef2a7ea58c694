// Stand-in for the Unity player's loop: the one part of this engine stand-in that src/ does not call.
// The example and the tests use it to start the game, make prefabs, press keys and run frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Frame advances Time by a fixed caller-given step times timeScale, unlike Unity's real
	/// elapsed time, then runs pending Start, Update, due Invoke calls and due coroutine steps on
	/// active scene objects, destroying due objects at the frame's start and end.
	/// </summary>
	public static class PlayerLoop {
		internal class Invocation {
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static int frameCount;

		public static bool hasQuit { get; internal set; }

		// A fresh start of the game: the scene is emptied and PlayerPrefs are read from the file.
		public static void Boot(string prefsFile) {
			foreach (var go in objects.ToList()) {
				Kill(go);
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			pressed.Clear();
			keysDown.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
			Application.loadedLevelName = "";
			hasQuit = false;
			PlayerPrefs.Load(prefsFile);
		}

		// A new object outside the scene, as a prefab asset is.
		public static GameObject Prefab(string name) {
			return new GameObject(name) { isPrefab = true };
		}

		// The key goes down in the next frame.
		public static void Press(KeyCode key) {
			pressed.Add(key);
		}

		public static void Run(float seconds, float step = 1f / 30) {
			for (int i = 0; i < System.Math.Round(seconds / step) && !hasQuit; i++) {
				Frame(step);
			}
		}

		public static void Frame(float step = 1f / 30) {
			DestroyDue();
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown = pressed;
			pressed = new HashSet<KeyCode>();
			var behaviours = Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours) {
				if (b.runnable && !b.started) {
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (var b in behaviours) {
				if (b.runnable && b.started) {
					b.Call("Update");
				}
			}
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToList()) {
				invokes.Remove(i);
				if (!i.owner.destroyed) {
					i.owner.Call(i.method);
				}
			}
			foreach (var r in routines.ToList()) {
				if (routines.Contains(r) && r.frame < frameCount && r.resumeAt <= Time.time && r.owner.runnable) {
					Step(r);
				}
			}
			DestroyDue();
			keysDown.Clear();
		}

		internal static IEnumerable<GameObject> Live() {
			return objects.Where(g => !g.destroyed && g.inScene && g.activeInHierarchy).ToList();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		internal static void StopRoutines(MonoBehaviour owner) {
			routines.RemoveAll(r => r.owner == (object)owner);
		}

		static void Step(Routine routine) {
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			// Any yielded value other than WaitForSeconds, including a nested coroutine, resumes
			// on the next frame, whereas Unity waits for a yielded coroutine to finish.
			var wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		internal static void DestroyAfter(Object obj, float t) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		// Application.LoadLevel: every object but those kept by DontDestroyOnLoad goes.
		internal static void Unload() {
			foreach (var go in objects.Where(g => g.inScene && g.transform.parent == null && !g.keep)) {
				DestroyAfter(go, 0);
			}
		}

		static void DestroyDue() {
			foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList()) {
				doomed.Remove(d);
				Kill(d.Key);
			}
			objects.RemoveAll(g => g.destroyed);
		}

		static void Kill(Object obj) {
			var go = obj as GameObject;
			if (obj.destroyed) {
				return;
			}
			if (go == null) {
				var component = (Component)obj;
				var behaviour = component as MonoBehaviour;
				if (behaviour != null) {
					behaviour.Sleep();
				}
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				invokes.RemoveAll(i => i.owner == (object)obj);
				return;
			}
			go.transform.SetParent(null);
			foreach (var t in go.transform.Subtree().ToList()) {
				foreach (var c in t.gameObject.components.ToList()) {
					Kill(c);
				}
				t.gameObject.destroyed = true;
			}
		}
	}
}
