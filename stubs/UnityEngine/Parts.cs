// Stand-in for the Unity engine's components and services that the game's scripts use: physics
// ray casts against box colliders, cameras, wheels, character controllers, animation, sound, GUI,
// sprites, textures, gizmos, image effects and the Android Java bridge. Nothing is rendered,
// simulated or heard: what would be is recorded in Engine.log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Casts a ray against every layer when no mask is given, including the Ignore Raycast layer.
	/// Unity's overloads without a mask use Physics.DefaultRaycastLayers, which leaves that layer
	/// out.
	/// </summary>
	public class ExecuteInEditMode : Attribute { }
	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public float mass = 1;
		public Vector3 velocity;
		public bool isKinematic;

		// Physics is not simulated: a force only changes the velocity.
		public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
	}

	// A box collider: a unit cube scaled, turned and placed by its transform.
	public class Collider : Component { }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		/// <summary>
		/// Casts a ray against every layer when no mask is given, including the Ignore Raycast
		/// layer. Unity's overloads without a mask use Physics.DefaultRaycastLayers, which leaves
		/// that layer out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) => Cast(ray.origin, ray.direction, float.PositiveInfinity, -1, out hit);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Cast(origin, direction, float.PositiveInfinity, -1, out hit);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Cast(origin, direction, maxDistance, -1, out hit);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) => Cast(origin, direction, maxDistance, layerMask, out hit);

		// The nearest box the ray enters within maxDistance; a box holding the origin is not hit.
		static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (Collider c in Engine.scene.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components).OfType<Collider>())
			{
				Quaternion inverse = Quaternion.Inverse(c.transform.rotation);
				Vector3 scale = c.transform.lossyScale;
				Vector3 o = Transform.Divide(inverse * (origin - c.transform.position), scale);
				Vector3 d = Transform.Divide(inverse * direction, scale);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(ds[i]) < 1e-9)
					{
						if (Math.Abs(os[i]) > 0.5f)
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (-0.5f - os[i]) / ds[i], t2 = (0.5f - os[i]) / ds[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near > 0 && near <= maxDistance && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near, point = origin + direction * near };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		const float near = 0.3f;

		public static Camera[] allCameras => Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Camera>().Where(c => c.enabled).ToArray();
		public static int allCamerasCount => allCameras.Length;
		public static Camera main => allCameras.FirstOrDefault(c => c.tag == "MainCamera");

		float aspect => (float)Screen.width / Screen.height;
		float tanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360);

		// x and y in pixels from the bottom left, z the depth along the camera's forward.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * tanHalf * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * tanHalf) + 1) / 2 * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = new Vector3((position.x / Screen.width * 2 - 1) * position.z * tanHalf * aspect, (position.y / Screen.height * 2 - 1) * position.z * tanHalf, position.z);
			return transform.position + transform.rotation * p;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 start = ScreenToWorldPoint(new Vector3(position.x, position.y, near));
			return new Ray(start, start - transform.position);
		}
	}

	public struct WheelHit { }

	public class WheelCollider : Component
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
	}

	public class CharacterController : Component
	{
		// Set by the host, since physics is not simulated.
		public bool isGrounded;
		/// <summary>
		/// Moves by the whole motion, passing through colliders, and returns nothing. Unity's Move
		/// stops at colliders, returns CollisionFlags and updates isGrounded.
		/// </summary>
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public class AnimationState
	{
		public float speed = 1;
		internal float length, time;
		internal bool playing;
	}

	// Each clip plays once for its length at its state's speed.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		public void AddClip(string name, float length) => clips[name] = new AnimationState { length = length };

		public AnimationState this[string name] => clips.TryGetValue(name, out AnimationState s) ? s : null;

		/// <summary>
		/// Plays the first clip added here. Unity's Play() with no name plays the component's
		/// default clip.
		/// </summary>
		public bool Play() => clips.Count > 0 && Play(clips.Keys.First());

		public bool Play(string name)
		{
			if (!clips.TryGetValue(name, out AnimationState state))
				return false;
			foreach (AnimationState other in clips.Values.Where(s => s != state))
				other.playing = false;
			if (!state.playing)
			{
				state.playing = true;
				state.time = 0;
			}
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in clips.Values)
				s.playing = false;
		}

		public bool IsPlaying(string name) => this[name]?.playing == true;

		internal void Advance()
		{
			foreach (AnimationState s in clips.Values.Where(s => s.playing))
			{
				s.time += Time.deltaTime * s.speed;
				s.playing = s.time < s.length;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		bool playing;

		public bool isPlaying => playing;

		public void Play() => PlayDelayed(0);

		/// <summary>
		/// The delay is ignored and playing starts at once, unlike Unity, which waits delay seconds
		/// first.
		/// </summary>
		public void PlayDelayed(float delay)
		{
			playing = true;
			Engine.Record("Play " + clip?.name);
		}

		public void Stop() => playing = false;

		public void PlayOneShot(AudioClip oneShot) => Engine.Record("PlayOneShot " + oneShot?.name);
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public enum TextAnchor { MiddleLeft = 3 }

	public class TextMesh : Component
	{
		public string text = "";
		public TextAnchor anchor;
		public float characterSize = 1;
		public Color color;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Rect rect { get; }
		public Sprite(float width, float height) => rect = new Rect(0, 0, width, height);
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		internal static Texture2D FromPng(byte[] png) =>
			new Texture2D(png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
	}

	public class RenderTexture : Texture { }

	public class Material : Object
	{
		readonly SortedDictionary<string, float> floats = new SortedDictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public override string ToString() => name + string.Concat(floats.Select(f => " " + f.Key + "=" + f.Value));
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) => Engine.Record("Blit " + mat);
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) => Engine.Record("DrawLine " + from + " " + to);
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();

		internal static GUISkin FromText(string text)
		{
			int[] size = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
			GUISkin skin = new GUISkin();
			skin.button.active.background = new Texture2D(size[0], size[1]);
			return skin;
		}
	}

	// Immediate-mode GUI: rects count from the top left; a button is clicked when mouse button 0
	// is released inside it.
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;

		/// <summary>
		/// A release inside the rect is enough here. A Unity button also needs mouse button 0 to
		/// have gone down on that same button.
		/// </summary>
		public static bool Button(Rect position, string text) =>
			enabled && Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

		public static void DrawTexture(Rect position, Texture image) => Engine.Record("DrawTexture " + image?.name);
		public static void Label(Rect position, string text) => Engine.Record("Label " + text);
		public static void Box(Rect position, string text) => Engine.Record("Box " + text);
	}

	// The Android Java bridge: every call is recorded with its arguments.
	public class AndroidJavaObject
	{
		protected readonly string className;
		internal AndroidJavaObject(string className) => this.className = className;

		protected void Record(string method, object[] args) =>
			Engine.Record("Java " + className + "." + method + "(" + string.Join(", ", args) + ")");

		public void Call(string methodName, params object[] args) => Record(methodName, args);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>
		/// Whatever T is, the result is a new AndroidJavaObject of the same class name cast to T,
		/// so any T it cannot be cast to throws InvalidCastException. Unity returns the value the
		/// Java method gives.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return (T)(object)new AndroidJavaObject(className);
		}
	}
}
