// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts call,
// plus what the host part (the example, the tests) needs to build objects and send the engine's messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal static readonly List<GameObject> escena = new List<GameObject> ();
		internal bool destruido;
		public string name;

		/// <summary>
		/// Destroy marks the object dead at once, unlike Unity, which destroys it after the current
		/// Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destruido = true;
			if (obj is GameObject objeto) foreach (var c in objeto.componentes) c.destruido = true;
		}

		/// <summary>
		/// This does nothing here; Unity keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { }

		// Live, active GameObjects of type T and the live components of type T they hold.
		public static T[] FindObjectsOfType<T> () where T : Object {
			var hallados = new List<T> ();
			foreach (var objeto in escena.ToArray ()) {
				if (!objeto || !objeto.activeSelf) continue;
				if (objeto is T t) hallados.Add (t);
				foreach (var c in objeto.componentes) if (c is T ct && c) hallados.Add (ct);
			}
			return hallados.ToArray ();
		}

		public static implicit operator bool (Object obj) { return !ReferenceEquals (obj, null) && !obj.destruido; }
	}

	public class GameObject : Object {
		internal readonly List<Component> componentes = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject () {
			escena.Add (this);
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			componentes.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (var c in componentes) if (c is T t) return t;
			return null;
		}

		// Calls the method of that name, of any access, on each component that has one.
		public void SendMessage (string methodName, object value = null) {
			// A message with no receiver is skipped silently here, unlike Unity, which by default
			// logs an error.
			foreach (var c in componentes.ToArray ()) {
				var metodo = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				metodo?.Invoke (c, metodo.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	public class Collider2D : Behaviour { }
	public class AudioClip : Object { }

	public class Transform : Component {
		public Vector3 position;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, object> parametros = new Dictionary<string, object> ();
		public void SetBool (string name, bool value) { parametros[name] = value; }
		public void SetFloat (string name, float value) { parametros[name] = value; }
		public bool GetBool (string name) { return parametros.TryGetValue (name, out var v) && (bool)v; }
		public float GetFloat (string name) { return parametros.TryGetValue (name, out var v) ? (float)v : 0f; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D {
		// A live, active collider whose layer is in the mask and whose position lies within radius of point.
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			// Only the position of the collider's object is measured here, unlike Unity, which
			// tests the collider's actual shape against the circle.
			foreach (var c in Object.FindObjectsOfType<Collider2D> ()) {
				Vector2 p = c.transform.position;
				float dx = p.x - point.x, dy = p.y - point.y;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && dx * dx + dy * dy <= radius * radius) return c;
			}
			return null;
		}
	}

	public static class Input {
		// Set by the host for the frame in which it presses the mouse.
		public static bool mousePresionado;
		public static bool GetMouseButtonDown (int button) { return button == 0 && mousePresionado; }
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>
		/// deltaTime is fixed at 0.02 here, unlike Unity, where it is each frame's measured
		/// duration.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void Break () { }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> valores = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { return valores.TryGetValue (key, out var v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { valores[key] = value; }
		public static void DeleteAll () { valores.Clear (); }
	}

	public static class Social {
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform { }
}
