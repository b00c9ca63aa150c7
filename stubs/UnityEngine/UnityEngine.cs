// Stand-in for the Unity engine, which can't be had here. It is not Unity: it holds only the members
// that the game's scripts, its example and its tests call, each doing its work in plain C#.
// Host (Host.cs) runs the frames and loads the scenes that Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// The clone is always made active, where Unity keeps an inactive original's state, and
			// only a GameObject can be cloned here, where Unity also clones a component.
			GameObject clone = (original as GameObject).copy(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.SetActive(true);
			Host.wakeAll();
			return clone as T;
		}
		/// <summary>
		/// Only a GameObject is accepted: a component fails the cast, where Unity would remove just
		/// that component.
		/// </summary>
		public static void Destroy(Object obj) { Host.doomed.Add((GameObject)obj); }
		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		/// <summary>
		/// Results follow the order Host made the objects, which Unity does not promise.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) { return Host.live().Where(type.IsInstanceOfType).ToArray(); }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes: Awake and OnEnable wait for Host's next wakeAll, where Unity
		/// calls them at once.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) m.call(methodName, value);
		}
		internal GameObject copy(Transform parent) {
			GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform))) clone.components.Add(c.copy(clone));
			foreach (Transform child in transform.children) child.gameObject.copy(clone.transform);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		// Field by field, as Unity copies a component into a clone.
		internal virtual Component copy(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Vector3 position {
			// Parent rotation and scale are ignored: a child's position is its parent's plus its
			// offset, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add(routine);
		}
		internal void resume() {
			foreach (IEnumerator r in routines.ToArray()) {
				if ((r.Current as WaitForSeconds)?.until > Time.time) continue;
				if (!r.MoveNext()) routines.Remove(r);
			}
		}
		// Calls a Unity message (Awake, Update, OnMouseDown, ...) if this script has it.
		internal void call(string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
		internal override Component copy(GameObject owner) {
			MonoBehaviour m = (MonoBehaviour)base.copy(owner);
			m.awoken = m.started = false;
			m.routines = new List<IEnumerator>();
			return m;
		}
	}

	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public enum Space { World, Self }

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Behaviour {
		public Material material = new Material();
		// Each renderer gets a material of its own, so a clone's fade leaves its prefab alone.
		internal override Component copy(GameObject owner) {
			Renderer r = (Renderer)base.copy(owner);
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		/// <summary>
		/// The force is added to velocity at once, as Unity's ForceMode2D.Impulse would, not spread
		/// over time as its default Force mode.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * (1 / mass); }
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		internal abstract Vector2 halfSize();
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		/// <summary>
		/// The circle is treated as a box, its radius times each scale axis; Unity keeps it round,
		/// scaled by the larger axis.
		/// </summary>
		internal override Vector2 halfSize() { return new Vector2(radius * transform.localScale.x, radius * transform.localScale.y); }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 halfSize() { return new Vector2(size.x * transform.localScale.x / 2, size.y * transform.localScale.y / 2); }
	}

	public class AudioSource : Behaviour {
		// There is no sound device: the clip is printed.
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Canvas : Behaviour { }

	public enum SystemLanguage { English, Japanese }

	public static class Application {
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// max itself never comes out, whereas Unity's float Range may return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}
