// Stand-in for the Unity engine's object model: Object (a destroyed object equals null),
// GameObject, Component, Behaviour, MonoBehaviour (coroutines, Invoke) and Transform. The scene
// is a plain list of GameObjects; Engine runs their messages frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other ? this == other : o == null && this == null;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

		// A copy of the object with its components' fields, placed in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Children aren't copied, and each component is a shallow field copy whose references
			// still point at the source's objects; Unity clones the whole hierarchy and repoints
			// references inside it to the clones.
			foreach (Component c in source.components.Skip(1))
				copy.Attach((Component)c.MemberwiseClone());
			return copy;
		}

		public static Object FindObjectOfType(Type type) =>
			Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Takes any string; Unity throws when the tag isn't defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (!Engine.loadingAsset)
				Engine.scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only sets the flag, so no OnEnable, OnDisable or first-time Awake is sent; Unity sends
		/// these on activation.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && !Engine.loadingAsset)
			{
				b.started = false;
				b.routines = new List<MonoBehaviour.Routine>();
				// Awake runs here even on an inactive object; Unity holds it back until the object
				// is first activated.
				Engine.Send(b, "Awake");
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public GameObject gameObject => this;

		/// <summary>
		/// Matches the whole name only; Unity also reads a name with '/' as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives an empty array here; Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children)
				Collect(child, found);
		}

		public Rigidbody rigidbody => gameObject.rigidbody;
		public Camera camera => gameObject.camera;
		public Light light => gameObject.light;
		public Animation animation => gameObject.animation;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => gameObject.collider;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Routine
		{
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
			public Action call;
		}

		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine) => Run(new Routine { body = routine });

		public void StartCoroutine(string methodName, object value) =>
			Run(new Routine { name = methodName, body = (IEnumerator)Engine.Send(this, methodName, value) });

		void Run(Routine r)
		{
			routines.Add(r);
			Step(r);
		}

		// Runs the routine to its next yield; false once it has ended or been stopped.
		internal bool Step(Routine r)
		{
			if (!routines.Contains(r))
				return false;
			if (r.call != null)
			{
				routines.Remove(r);
				r.call();
				return false;
			}
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return false;
			}
			r.frame = Engine.frame;
			// Any other yielded value, such as a nested coroutine, resumes on the next frame;
			// Unity waits until such a coroutine ends.
			r.resumeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName && r.call == null);

		public void Invoke(string methodName, float time) =>
			routines.Add(new Routine { name = methodName, resumeAt = Time.time + time, call = () => Engine.Send(this, methodName) });

		public bool IsInvoking(string methodName) => routines.Any(r => r.name == methodName && r.call != null);

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Host part: a scene's hierarchy; the local values are kept.
		public Transform parent
		{
			get => parentTransform;
			// Unity's setter keeps the world position by recomputing the local values, so a child
			// moves here where it would stay put in Unity.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set => localPosition = parent == null ? value : Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
		internal static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
		public void Translate(float x, float y, float z) => position += TransformDirection(new Vector3(x, y, z));
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public void LookAt(Transform target) => LookAt(target.position);
	}
}
