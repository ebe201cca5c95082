// A plain stand-in for the Unity engine, which is not here: only the members that the scripts
// call, and Engine.Run, which plays frames as the host would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool gone;
		public static implicit operator bool (Object o) { return (object)o != null && !o.gone; }
		/// <summary>
		/// Unity copies every component and child of the original and applies the rotation; this
		/// stub makes a bare object with only the name plus "(Clone)", the tag and the position,
		/// ignoring the rotation.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			// Unity defers Awake on an inactive object until it is first activated; this stub
			// sends it at once.
			c.Send("Awake");
			if (activeSelf) c.Send("OnEnable");
			return c;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public void SetActive (bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (Component c in components.ToArray()) c.Send(value ? "OnEnable" : "OnDisable");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		// Messages are found by name, private ones too, as Unity does.
		internal void Send (string message, params object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class Canvas : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	// A box of this size around its object's position.
	public class Collider : Component {
		public Vector3 size;
		internal bool Touches (Collider o) {
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 <= size.x + o.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + o.size.y
				&& Math.Abs(a.z - b.z) * 2 <= size.z + o.size.z;
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		class Call { public string name; public float at, every; }
		List<Call> calls = new List<Call>();
		public void Invoke (string method, float time) { InvokeRepeating(method, time, 0f); }
		public void InvokeRepeating (string method, float time, float repeatRate) {
			calls.Add(new Call { name = method, at = Time.time + time, every = repeatRate });
		}
		public void CancelInvoke (string method) { calls.RemoveAll(c => c.name == method); }
		internal void RunDueCalls () {
			foreach (Call c in calls.ToArray())
				while (calls.Contains(c) && c.at <= Time.time) {
					if (c.every > 0f) c.at += c.every; else calls.Remove(c);
					Send(c.name);
				}
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public void Translate (Vector3 translation, Space relativeTo) {
			if (relativeTo == Space.Self) translation = Turned(translation);
			position = position + translation;
		}
		// Turns add to the Euler angles, which is exact for a turn about one axis.
		public void Rotate (Vector3 eulers, Space relativeTo) { eulerAngles = eulerAngles + eulers; }
		// Unity turns about z, then x, then y.
		Vector3 Turned (Vector3 v) {
			double k = Math.PI / 180, z = eulerAngles.z * k, x = eulerAngles.x * k, y = eulerAngles.y * k;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
			return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0f, 0f, 0f);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString () { return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	public struct Quaternion { public static Quaternion identity; }

	public static class Time {
		public static float deltaTime, time, realtimeSinceStartup, timeScale = 1f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	// Kept in memory; a missing key reads as 0.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	// The host's part, not Unity's: plays frames of 0.02 s on the active objects.
	public static class Engine {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		public static void Run (float seconds) {
			for (int frame = (int)Math.Round(seconds / 0.02f); frame > 0; frame--) {
				Time.deltaTime = 0.02f * Time.timeScale;
				Time.time += Time.deltaTime;
				Time.realtimeSinceStartup += 0.02f;
				Each(b => {
					if (!b.started) { b.started = true; b.Send("Start"); }
					b.Send("Update");
				});
				Each(b => b.RunDueCalls(), true);
				// Unity runs physics and OnTriggerEnter before Update each frame, needs a trigger
				// and a Rigidbody, and sends OnTriggerExit; here any two overlapping active boxes
				// meet after Update and the due invokes, and a pair that parts is only forgotten.
				Triggers();
				Each(b => b.Send("LateUpdate"));
			}
		}
		// Invokes run on inactive objects too, as in Unity.
		static void Each (Action<MonoBehaviour> act, bool any = false) {
			foreach (GameObject g in GameObject.all.ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b && (any || g.activeSelf && b.enabled)) act(b);
		}
		static void Triggers () {
			List<Collider> cs = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToList();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					if (!cs[i].Touches(cs[j])) touching.Remove((cs[i], cs[j]));
					else if (touching.Add((cs[i], cs[j]))) {
						Tell(cs[i], cs[j]);
						Tell(cs[j], cs[i]);
					}
				}
		}
		static void Tell (Collider to, Collider other) {
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) b.Send("OnTriggerEnter", other);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
	public class Image : Component { public float fillAmount = 1f; }
	public class GraphicRaycaster : Behaviour { }
	public class CanvasScaler : Behaviour { }
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; }

	// Scenes are not written, so a loaded scene starts empty.
	public static class SceneManager {
		static Scene active;
		public static Scene GetActiveScene () { return active; }
		/// <summary>
		/// Unity finishes LoadScene at the next frame and calls OnDisable and OnDestroy; this stub
		/// marks every object gone and switches the scene name at once, with no messages.
		/// </summary>
		public static void LoadScene (string sceneName) {
			foreach (GameObject g in GameObject.all) {
				g.gone = true;
				foreach (Component c in g.components) c.gone = true;
			}
			GameObject.all.Clear();
			active.name = sceneName;
		}
	}
}
