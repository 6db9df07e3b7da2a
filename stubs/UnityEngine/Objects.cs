// Stand-in for the Unity engine (UnityEngine): the objects, their components and the resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed Object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object b && this == b; }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy (Object o) { Host.doomed.Add(o); }
		public static void DestroyObject (Object o) { Destroy(o); }
		public static void DontDestroyOnLoad (Object o) { (o as GameObject ?? ((Component)o).gameObject).kept = true; }
		public static Object FindObjectOfType (Type type) { return Host.Live<Component>().FirstOrDefault(type.IsInstanceOfType); }

		// A copy of the GameObject with its children and its components' field values, active.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject g = (GameObject)original, copy = Copy(g, position - g.transform.position);
			copy.transform.rotation = rotation;
			copy.active = true;
			return copy;
		}
		static GameObject Copy (GameObject g, Vector3 offset) {
			GameObject copy = new GameObject(g.name + "(Clone)") { tag = g.tag, active = g.active };
			copy.components.Clear();
			foreach (Component c in g.components) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.children = new List<Transform>();
			copy.transform.position += offset;
			foreach (Transform child in g.transform.children) Copy(child.gameObject, offset).transform.parent = copy.transform;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();
		public Transform transform { get { return GetComponent<Transform>(); } }

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}
		internal bool activeInHierarchy { get { Transform p = transform.parent; return active && (p == null || p.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }
		public static GameObject Find (string name) { return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : class {
			T own = GetComponent<T>();
			if (own != null) return own;
			return transform.children.Where(c => c.gameObject.activeInHierarchy).Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) Host.coroutines.Add((this, routine));
		}
	}

	// Positions, rotations and scales are world values: a child does not follow its parent.
	public class Transform : Component {
		public Vector3 position, localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Transform parent {
			get { return parentTransform; }
			set { parentTransform = value; value.children.Add(this); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform GetChild (int i) { return children[i]; }
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public void Rotate (Vector3 degrees) { rotation = new Quaternion(rotation.q * Quaternion.Euler(degrees).q); }
		public void LookAt (Vector3 target) {
			Vector3 d = (target - position).normalized;
			rotation = Quaternion.Euler(new Vector3((float)(Math.Asin(-d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0));
		}
	}

	public class Light : Behaviour {
		public float range, spotAngle;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Texture2D : Object {
		int width;
		Color[] pixels;
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) { this.width = width; pixels = new Color[width * height]; }
		// No screen is read: the pixels are kept as they are.
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void SetPixel (int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply () { }
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	// The speaker's stand-in: each call writes one line naming the clip.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public void Play () { Console.WriteLine("[speaker] play " + clip?.name + (loop ? " (loop)" : "")); }
		public void Stop () { Console.WriteLine("[speaker] stop " + clip?.name); }
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("[speaker] one shot " + clip.name); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
