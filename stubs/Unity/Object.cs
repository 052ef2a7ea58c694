// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here: objects, components,
// the messages Unity sends to scripts, and Instantiate/Destroy. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			PlayerLoop.DestroyAfter(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			var go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return PlayerLoop.Live().SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static Object Instantiate(Object original) {
			return Clone(original, null, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, position, rotation);
		}

		// Copies the original's object with its components and children into the scene; fields that
		// point into the copied hierarchy are pointed at the copy, as Unity's serialization does.
		static Object Clone(Object original, Vector3? position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList()) {
				for (var type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType) {
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// Copies public fields plus every field of the stub's own types. Unlike
						// Unity, a private SerializeField field is not copied, and a public
						// NonSerialized one is.
						if (field.IsPublic || type.Assembly == typeof(Object).Assembly) {
							field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
						}
					}
				}
			}
			foreach (var t in copy.transform.Subtree()) {
				t.gameObject.Wake();
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { layer = source.layer, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform))) {
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			}
			foreach (var child in source.transform.children) {
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map) {
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped)) {
				return mapped;
			}
			var array = value as Array;
			if (array != null) {
				var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) {
					result.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return result;
			}
			var type = value == null ? null : value.GetType();
			if (type != null && type.IsClass && (type.Attributes & TypeAttributes.Serializable) != 0 && !(value is Object)
			    && type.Assembly != typeof(object).Assembly) {
				var result = Activator.CreateInstance(type, true);
				foreach (var field in type.GetFields()) {
					field.SetValue(result, CopyValue(field.GetValue(value), map));
				}
				return result;
			}
			return value;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool keep;

		public Transform transform { get; private set; }
		public GameObject gameObject {
			get { return this; }
		}
		public int layer { get; set; }
		public bool activeSelf { get; internal set; }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// A prefab lives outside the scene, and so do its children.
		internal bool inScene {
			get { return !transform.root.gameObject.isPrefab; }
		}

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = (Transform)Attach(new Transform());
			PlayerLoop.objects.Add(this);
		}

		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SetActive(bool value) {
			var tree = transform.Subtree().Select(t => t.gameObject).ToList();
			var was = tree.Select(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++) {
				if (was[i] != tree[i].activeInHierarchy) {
					if (value) {
						tree[i].Wake();
					} else {
						foreach (var b in tree[i].components.OfType<MonoBehaviour>().ToList()) {
							b.Sleep();
						}
					}
				}
			}
		}

		internal void Wake() {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				b.Wake();
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(require.type) == null) {
					AddComponent(require.type);
				}
			}
			var component = Attach((Component)Activator.CreateInstance(componentType, true));
			var behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				behaviour.Wake();
			}
			return component;
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				received |= activeInHierarchy && b.Call(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain property here, so switching it calls neither OnEnable nor OnDisable, unlike
		/// Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal bool awoken;
		internal bool started;
		bool onEnableCalled;

		public void Invoke(string methodName, float time) {
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time });
		}

		public void CancelInvoke(string methodName) {
			PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
		}

		/// <summary>
		/// Returns nothing, unlike Unity's version, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			PlayerLoop.StartRoutine(this, routine);
		}

		internal bool runnable {
			get { return !destroyed && awoken && enabled && gameObject.inScene && gameObject.activeInHierarchy; }
		}

		// Awake the first time the object is active in the scene, OnEnable each time.
		internal void Wake() {
			if (destroyed || !gameObject.inScene || !gameObject.activeInHierarchy) {
				return;
			}
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
			if (enabled && !onEnableCalled) {
				onEnableCalled = true;
				Call("OnEnable");
			}
		}

		internal void Sleep() {
			PlayerLoop.StopRoutines(this);
			if (onEnableCalled) {
				onEnableCalled = false;
				Call("OnDisable");
			}
		}

		// A message method is found by name on the class and its base classes, private ones too.
		internal bool Call(string methodName, object value = null) {
			MethodInfo method;
			var key = GetType().FullName + "." + methodName;
			if (!methods.TryGetValue(key, out method)) {
				for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType) {
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
						.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				}
				methods[key] = method;
			}
			if (method == null) {
				return false;
			}
			object result;
			try {
				result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator) {
				StartCoroutine((IEnumerator)result);
			}
			return true;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		/// <summary>
		/// A world rotation kept apart from the parent's, so turning a parent does not turn its
		/// children, unlike Unity.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position {
			// The parent's position plus localPosition, ignoring the parent's rotation and scale,
			// unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent {
			get { return parentTransform; }
			set {
				var world = position;
				SetParent(value);
				position = world;
			}
		}

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		internal void SetParent(Transform value) {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			}
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			var direction = worldPosition - position;
			if (direction != Vector3.zero) {
				rotation = Quaternion.LookRotation(direction);
			}
		}

		internal IEnumerable<Transform> Subtree() {
			yield return this;
			foreach (var child in children.ToList()) {
				foreach (var t in child.Subtree()) {
					yield return t;
				}
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}

	public enum SendMessageOptions {
		RequireReceiver, DontRequireReceiver
	}
}
