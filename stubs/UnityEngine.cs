// Stand-in for the Unity engine: only the members the scripts call, doing the plain work. Nothing is
// drawn, simulated or played; Engine, at the bottom, is the host's part that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum Space { World, Self }
	public enum KeyCode { A = 97 }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		// Degrees, applied about z, then x, then y, as the engine does.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}
		static Quaternion Axis(Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// In this stub a destroyed object only leaves the scene, or its object's component list,
		/// at the end of a due frame. Unity also calls OnDisable and OnDestroy, which this stub
		/// does not.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject go = new GameObject(source.name + "(Clone)");
			go.tag = source.tag;
			go.active = false;
			go.components.Clear();
			foreach (Component c in source.components) {
				// MemberwiseClone is shallow, so a clone's fields that point at the source's own
				// components keep pointing at them. Unity remaps such references to the clone's
				// counterparts.
				Component copy = c.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).started = ((MonoBehaviour)copy).awoken = false;
			}
			go.transform = go.GetComponent<Transform>();
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.SetActive(source.active);
			return go;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) {
			if (active == value)
				return;
			active = value;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				if (value)
					Wake(b);
				else if (b.enabled)
					Engine.Call(b, "OnDisable");
			}
		}

		void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Engine.Call(b, "Awake");
			}
			if (b.enabled)
				Engine.Call(b, "OnEnable");
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (active && c is MonoBehaviour)
				Wake((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = Engine.Method(b.GetType(), methodName);
				if (m == null)
					continue;
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
				received = true;
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		// There is no parenting here, so the message reaches this object alone.
		public void BroadcastMessage(string methodName, object value = null) { SendMessage(methodName, value); }

		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.active && g.name == name); }

		/// <summary>
		/// A tag that no active object has simply gives null in this stub. Unity throws for a tag
		/// that is not defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.active && g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// With no parenting, local and world position are the same field here. In Unity they
		/// differ for any object that has a parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0)
				return;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void Rotate(Vector3 eulers, Space relativeTo) {
			Quaternion q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting enabled here is a plain field write. Unity calls OnEnable or OnDisable on such a
		/// change; this stub calls neither.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>
		/// One started during Update that yields null resumes again in that same frame, and
		/// disabling its behaviour drops it. Unity resumes it on the next frame and keeps
		/// coroutines of disabled behaviours running.
		/// </summary>
		public void StartCoroutine(string methodName) {
			Engine.Step(new Engine.Routine { owner = this, name = methodName, body = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) });
		}

		public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Routine { owner = this, name = methodName, due = Time.time + time }); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }
	public class CapsuleCollider : Collider { }
	public class MeshRenderer : Component { public bool enabled = true; }
	public class Texture : Object { }

	public class Material : Object {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.GetValueOrDefault(name); }
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
		internal override Component Clone() {
			Animator a = (Animator)base.Clone();
			a.bools = new Dictionary<string, bool>(bools);
			a.floats = new Dictionary<string, float>(floats);
			return a;
		}
	}

	public class Animation : Behaviour {
		string playing;
		/// <summary>
		/// In this stub IsPlaying stays true for the last clip until another Play. In Unity it
		/// turns false once a non-looping clip ends.
		/// </summary>
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class Physics {
		/// <summary>
		/// Matches on an object's position within the radius and returns its first collider. Unity
		/// tests each collider's volume against the sphere and can return several colliders per
		/// object.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Engine.scene.Where(g => g.active && Vector3.Distance(g.transform.position, position) <= radius)
				.Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();
		}
	}

	public struct LayerMask {
		public static int NameToLayer(string layerName) {
			return Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }, layerName);
		}
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Random {
		// Seeded once, so that a run repeats.
		static System.Random random = new System.Random(1);
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>
		/// Loads within this call and only flags the old objects destroyed. Unity finishes the load
		/// after the call and calls OnDisable and OnDestroy on unloaded objects.
		/// </summary>
		public static void LoadLevel(string name) { Engine.Load(name); }
	}

	// The host's part: the scenes it can load, the frames it runs and the input it hands on.
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float due;
		}

		public static List<GameObject> scene = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A prefab is kept out of the scene: it runs nothing and is found by nothing until it is instantiated.
		public static void Prefab(GameObject go) {
			scene.Remove(go);
			go.active = true;
		}

		public static void Key(KeyCode key, bool down) { (down ? Input.down : Input.up).Add(key); }

		public static void Axis(string axisName, float value) { Input.axes[axisName] = value; }

		internal static void Load(string name) {
			foreach (GameObject go in scene)
				go.destroyed = true;
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			Application.loadedLevelName = name;
			scenes[name]();
		}

		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live)
				if (Live(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			// Each frame here runs Update and then one FixedUpdate. Unity runs FixedUpdate on its
			// own fixed timestep, zero or more times a frame, before Update.
			foreach (string message in new[] { "Update", "FixedUpdate" })
				foreach (MonoBehaviour b in live)
					if (Live(b))
						Call(b, message);
			foreach (Routine r in Due(routines))
				if (Live(r.owner))
					Step(r);
			foreach (Routine r in Due(invokes))
				if (!r.owner.gameObject.destroyed)
					Call(r.owner, r.name);
			foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToList()) {
				destroys.Remove(d);
				d.Key.destroyed = true;
				if (d.Key is GameObject)
					scene.Remove((GameObject)d.Key);
				else
					((Component)d.Key).gameObject.components.Remove((Component)d.Key);
			}
			Input.down.Clear();
			Input.up.Clear();
		}

		static List<Routine> Due(List<Routine> list) {
			List<Routine> due = list.Where(r => r.due <= Time.time).ToList();
			list.RemoveAll(due.Contains);
			return due;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.active && b.enabled; }

		internal static void Step(Routine r) {
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		internal static void Call(MonoBehaviour b, string name) {
			MethodInfo m = Method(b.GetType(), name);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Looked up by name up the class chain, private methods included, as the engine does.
		internal static MethodInfo Method(Type type, string name) {
			MethodInfo found;
			if (!methods.TryGetValue((type, name), out found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = found;
			}
			return found;
		}
	}
}
