// Stand-in for the Unity engine's objects, components and frame loop: only what the game's scripts
// call, plus Frame(seconds), which the host calls to run one frame. Unity itself cannot run here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool detruit, garde;

		/// <summary>
		/// Destroys at once and takes only a GameObject, whereas Unity delays destruction to the
		/// end of the frame and also accepts a component, which it removes.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject g = (GameObject)obj;
			if (g.detruit) {
				return;
			}
			g.detruit = true;
			GameObject.all.Remove (g);
			foreach (Transform enfant in g.transform.children.ToArray ()) {
				Destroy (enfant.gameObject);
			}
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().Where (b => b.eveille)) {
				b.Appeler ("OnDestroy");
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			target.garde = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool eveille, demarre;
		private class Routine { public MonoBehaviour proprietaire; public IEnumerator corps; public int image; }
		private static readonly List<Routine> routines = new List<Routine> ();
		private static int image;

		public void StartCoroutine (IEnumerator routine) {
			Poursuivre (new Routine { proprietaire = this, corps = routine });
		}

		private static void Poursuivre (Routine r) {
			routines.Remove (r);
			if (r.corps.MoveNext ()) {
				r.image = image;
				routines.Add (r);
			}
		}

		internal void Appeler (string methode) {
			MethodInfo m = GetType ().GetMethod (methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (this, null);
			}
		}

		private static List<MonoBehaviour> Actifs () {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static void Eveiller (IEnumerable<MonoBehaviour> behaviours) {
			foreach (MonoBehaviour b in behaviours.Where (b => !b.eveille).ToList ()) {
				b.eveille = true;
				b.Appeler ("Awake");
			}
		}

		/// <summary>
		/// The host's loop: one frame of the given length. Awake, Start, Update, then the coroutines
		/// whose wait is over.
		/// </summary>
		public static void Frame (float seconds) {
			image++;
			Time.Avancer (seconds);
			Eveiller (Actifs ());
			foreach (MonoBehaviour b in Actifs ().Where (b => b.enabled && !b.demarre)) {
				b.demarre = true;
				b.Appeler ("Start");
			}
			foreach (MonoBehaviour b in Actifs ().Where (b => b.enabled && b.demarre)) {
				if (b.gameObject.activeInHierarchy) {
					b.Appeler ("Update");
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.proprietaire.gameObject.detruit) {
					routines.Remove (r);
				} else if (r.image < image && !(r.corps.Current is YieldInstruction attente && !attente.fini)) {
					Poursuivre (r);
				}
			}
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		private bool actif = true;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<RectTransform> ();
			all.Add (this);
		}

		public bool activeSelf { get { return actif; } }
		public bool activeInHierarchy { get { return actif && !detruit && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>As in Unity, an object that becomes active is woken at once.</summary>
		public void SetActive (bool value) {
			// No OnEnable or OnDisable is called in this stub, unlike Unity, which calls them on
			// scripts that become active or inactive.
			actif = value;
			MonoBehaviour.Eveiller (GetComponentsInChildren<MonoBehaviour> ());
		}

		/// <summary>
		/// The new component is not woken here: Awake waits for the next Frame or SetActive,
		/// whereas Unity calls Awake at once when the object is active.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		/// <summary>The object and its descendants, skipping those that are not active.</summary>
		public T[] GetComponentsInChildren<T> () {
			if (!activeInHierarchy) {
				return new T[0];
			}
			return components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		internal bool Garde () {
			return garde || (transform.parent != null && transform.parent.gameObject.Garde ());
		}
	}

	public class Transform : Component {
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion rotation = new Quaternion (0f, 0f, 0f, 1f);
		public readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }

		public void SetParent (Transform p) {
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = p;
			if (p != null) {
				p.children.Add (this);
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Rect rect;
	}
}
