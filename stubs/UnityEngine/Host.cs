// Stand-in for the Unity engine's player loop (not Unity): the program that hosts the game calls
// Frame for each frame and LoadScene to start a new scene. See UnityEngine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> doomed = new HashSet<GameObject>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		// One frame, in Unity's order.
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			wakeAll();
			startAll();
			foreach (MonoBehaviour m in scripts()) if (m.started && runs(m)) m.call("Update");
			// What this frame made starts now, before the player's next tap.
			startAll();
			foreach (MonoBehaviour m in scripts()) if (runs(m)) m.resume();
			foreach (GameObject o in objects.ToArray()) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body != null && o.activeInHierarchy) o.transform.position += (Vector3)(body.velocity * deltaTime);
			}
			touch();
			foreach (GameObject o in doomed.ToArray()) remove(o);
			doomed.Clear();
		}

		// A new scene: every object not kept by DontDestroyOnLoad is destroyed.
		public static void LoadScene() {
			foreach (GameObject o in objects.ToArray()) if (!kept(o)) remove(o);
			doomed.Clear();
			contacts.Clear();
		}

		internal static IEnumerable<Object> live() {
			foreach (GameObject o in objects.ToArray().Where(o => o.activeInHierarchy)) {
				yield return o;
				foreach (Component c in o.components) yield return c;
			}
		}

		internal static void wakeAll() {
			foreach (MonoBehaviour m in scripts()) {
				if (m.awoken || !m.gameObject.activeInHierarchy) continue;
				m.awoken = true;
				m.call("Awake");
				m.call("OnEnable");
			}
		}

		static void startAll() {
			foreach (MonoBehaviour m in scripts()) {
				if (m.started || !m.awoken || !runs(m)) continue;
				m.started = true;
				m.call("Start");
			}
		}

		static MonoBehaviour[] scripts() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }

		static bool runs(MonoBehaviour m) { return m.enabled && !m.destroyed && m.gameObject.activeInHierarchy; }

		// OnTriggerEnter2D to both sides when a collider starts to overlap a trigger.
		static void touch() {
			Collider2D[] all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					Collider2D a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || !overlap(a, b)) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter2D", b);
					b.gameObject.SendMessage("OnTriggerEnter2D", a);
				}
			}
			contacts = now;
		}

		static bool overlap(Collider2D a, Collider2D b) {
			Vector2 d = a.transform.position - b.transform.position, ha = a.halfSize(), hb = b.halfSize();
			return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y;
		}

		static bool kept(GameObject o) { return o.kept || o.transform.parent != null && kept(o.transform.parent.gameObject); }

		static void remove(GameObject o) {
			foreach (Transform child in o.transform.children.ToArray()) remove(child.gameObject);
			o.transform.parent = null;
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
		}
	}
}
