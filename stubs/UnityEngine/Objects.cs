/*
 * Stand-in for the Unity engine's objects, not the engine: Object (Instantiate, Destroy,
 * DontDestroyOnLoad), GameObject, Component, Transform, MonoBehaviour and the plain components the
 * game's scripts use. Nothing here renders, plays sound or solves physics; see Player.cs for the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int next_id;
		internal readonly int id = next_id++;
		internal bool destroyed;
		public string name = "";

		/// <summary>False once destroyed, as the engine's objects are.</summary>
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Clones the hierarchy of original with its components' field values, names the clone's root
		/// "name(Clone)" and points references that led inside the source hierarchy at the clone's parts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
			{
				if (pair.Key is Transform || pair.Key is GameObject)
				{
					continue;
				}
				for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(pair.Key);
						field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object inside) ? inside : value);
					}
				}
			}
			foreach (Object part in map.Values)
			{
				if (part is Component component)
				{
					Host.awake(component);
				}
			}
			return map[original];
		}

		static GameObject clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component component in source.components)
			{
				if (component is not Transform)
				{
					map[component] = copy.add(component.GetType());
				}
			}
			foreach (Transform child in source.transform.children)
			{
				clone(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (o)
			{
				Host.pending_destroy.Add(o);
			}
		}

		/// <summary>Keeps the object (a component's object, given a component) across Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal bool prefab, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)add(typeof(Transform));
			Host.objects.Add(this);
		}

		/// <summary>Not destroyed and not part of a prefab.</summary>
		internal bool live => !destroyed && !transform.root.gameObject.prefab;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal Component add(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Awake runs at once on a live object.</summary>
		public T AddComponent<T>() where T : Component
		{
			var component = (T)add(typeof(T));
			Host.awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public static GameObject Find(string name) => Host.objects.Find(g => g.name == name && g.live && g.activeInHierarchy);

		public void SendMessage(string method, object value) => Host.send(this, method, value);
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.components.Find(type.IsInstanceOfType);
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine to its first yield now, and on from the frame's coroutine step.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.start_coroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Vector3 local_position;
		Quaternion local_rotation = Quaternion.identity;
		Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform>();
		// Angles read back as set while the rotation they were set for stands.
		(Quaternion rotation, Vector3 angles)? world_angles, local_angles;

		public Transform parent
		{
			get => parent_transform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Transform root => parent == null ? this : parent.root;

		public Vector3 localPosition { get => local_position; set => local_position = value; }
		public Quaternion localRotation { get => local_rotation; set => local_rotation = value; }

		public Vector3 position
		{
			get => parent == null ? local_position : parent.position + parent.rotation * local_position;
			set => local_position = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? local_rotation : parent.rotation * local_rotation;
			set => local_rotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => world_angles is var (r, a) && r.Equals(rotation) ? a : rotation.eulerAngles;
			set
			{
				rotation = Quaternion.Euler(value);
				world_angles = (rotation, wrap(value));
			}
		}

		public Vector3 localEulerAngles
		{
			get => local_angles is var (r, a) && r.Equals(local_rotation) ? a : local_rotation.eulerAngles;
			set
			{
				local_rotation = Quaternion.Euler(value);
				local_angles = (local_rotation, wrap(value));
			}
		}

		static Vector3 wrap(Vector3 v) => new Vector3(Mathf.wrap(v.x), Mathf.wrap(v.y), Mathf.wrap(v.z));

		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) => local_rotation = local_rotation * Quaternion.Euler(x, y, z);

		public void LookAt(Vector3 point)
		{
			if (Vector3.Distance(point, position) > 0)
			{
				rotation = Quaternion.LookRotation(point - position);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class Animation : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class GUISkin : Object { }

	/// <summary>A sphere about its object's position; the host sets its radius.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;

		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Moves by motion; each solid collider it then overlaps gets it an OnControllerColliderHit, and
		/// downward motion stops on it and grounds it.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			transform.position = start + motion;
			isGrounded = false;
			foreach (Collider other in Host.components<Collider>())
			{
				if (other != this && !other.isTrigger && Physics.overlap(this, other))
				{
					Host.send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other, moveDirection = motion.normalized });
					if (motion.y < 0)
					{
						isGrounded = true;
					}
				}
			}
			if (isGrounded)
			{
				transform.position = new Vector3(transform.position.x, start.y, transform.position.z);
			}
		}
	}

	/// <summary>Moves by its velocity each physics step unless kinematic; no solver.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject => collider.gameObject;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		/// <summary>The camera tagged MainCamera, else the first active camera.</summary>
		public static Camera mainCamera
		{
			get
			{
				List<Camera> cameras = Host.components<Camera>();
				return cameras.Find(c => c.CompareTag("MainCamera")) ?? (cameras.Count > 0 ? cameras[0] : null);
			}
		}

		// The view's half extents at distance 1 (perspective) or at any distance (orthographic).
		Vector3 extent()
		{
			float aspect = (float)Screen.width / Screen.height;
			float half = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(half * aspect, half, 1);
		}

		/// <summary>A ray through a screen point in pixels from the bottom left, starting on the near plane.</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			Vector3 e = extent();
			var view = new Vector3((2 * point.x / Screen.width - 1) * e.x, (2 * point.y / Screen.height - 1) * e.y, 1);
			if (orthographic)
			{
				return new Ray(transform.position + transform.rotation * new Vector3(view.x, view.y, nearClipPlane), transform.forward);
			}
			Vector3 direction = transform.rotation * view;
			return new Ray(transform.position + direction * nearClipPlane, direction);
		}

		/// <summary>Host side: the screen point of a world point (z: its distance ahead).</summary>
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 view = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			Vector3 e = extent();
			float depth = orthographic ? 1 : view.z;
			return new Vector3((view.x / depth / e.x + 1) * Screen.width / 2, (view.y / depth / e.y + 1) * Screen.height / 2, view.z);
		}
	}
}
