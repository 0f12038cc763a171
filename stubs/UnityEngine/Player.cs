/*
 * Stand-in for the Unity engine's player loop and physics, not the engine: Host runs frames of a
 * fixed 0.02 s and sends the scripts' messages by name; Physics treats every collider as a sphere.
 * Host is the host side that example/ and the tests call: Step, RegisterLevel, Prefab, Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pending_destroy = new List<Object>();
		static readonly List<routine_state> routines = new List<routine_state>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject mouse_over;

		sealed class routine_state
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resume_at;
			public int frame;
		}

		/// <summary>Application.LoadLevel(name) runs builder after clearing the level.</summary>
		public static void RegisterLevel(string name, Action builder) => levels[name] = builder;

		/// <summary>The objects that are not destroyed and not part of a prefab, in creation order.</summary>
		public static List<GameObject> liveObjects => objects.Where(g => g.live).ToList();

		/// <summary>A prefab: its hierarchy is not live (no messages, no physics, not found) until cloned.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>Back to an empty world: objects, levels, time, input, screen, prefs, page calls, log.</summary>
		public static void Reset()
		{
			objects.ToList().ForEach(destroy_now);
			pending_destroy.Clear();
			routines.Clear();
			levels.Clear();
			touching.Clear();
			mouse_over = null;
			Time.frameCount = 0;
			Input.reset();
			Screen.width = 960;
			Screen.height = 640;
			Screen.lockCursor = false;
			PlayerPrefs.values.Clear();
			Application.pageCalls.Clear();
			Debug.lines.Clear();
			GUI.controls.Clear();
			GUI.focus = -1;
		}

		/// <summary>Runs frames of the player loop.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				frame();
			}
		}

		static void frame()
		{
			Time.frameCount++;
			mouse_messages();
			foreach (Component c in components<Component>().Where(c => !c.started && c.gameObject.activeInHierarchy))
			{
				c.started = true;
				call(c, "Start", null);
				call(c, "Main", null);
			}
			// FixedUpdate and the physics step run exactly once a frame, whereas Unity runs them
			// zero or more times a frame to keep a fixed timestep.
			each("FixedUpdate");
			physics_step();
			each("Update");
			foreach (routine_state r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.live)
				{
					routines.Remove(r);
				}
				else if (r.owner.gameObject.activeInHierarchy && r.frame < Time.frameCount && Time.now + 1e-6 >= r.resume_at && !advance(r))
				{
					routines.Remove(r);
				}
			}
			GUI.controls.Clear();
			GUI.click_used = false;
			foreach (Component c in components<Component>().Where(c => c.started))
			{
				// OnGUI runs once a frame here, whereas Unity calls it for each GUI event, layout
				// and repaint among them, often several times a frame.
				GUILayout.begin();
				call(c, "OnGUI", null);
			}
			foreach (Object o in pending_destroy.ToArray())
			{
				destroy_now(o);
			}
			pending_destroy.Clear();
			Input.end_frame();
		}

		/// <summary>The components of live, active objects, in creation order.</summary>
		internal static List<T> components<T>() where T : Component =>
			objects.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		static void each(string message)
		{
			foreach (Component c in components<Component>().Where(c => c.started))
			{
				call(c, message, null);
			}
		}

		/// <summary>Sends a message to every component of an active object that has a method of that name.</summary>
		internal static void send(GameObject g, string message, object value)
		{
			// When no component has the method, nothing is logged; Unity's SendMessage, which
			// GameObject.SendMessage reaches through here, logs an error by default.
			if (g && g.live && g.activeInHierarchy)
			{
				foreach (Component c in g.components.ToArray())
				{
					call(c, message, value);
				}
			}
		}

		static void call(Component c, string message, object value)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				method = methods[(type, message)] = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method == null || !c || !c.gameObject.live || !c.gameObject.activeInHierarchy)
			{
				return;
			}
			try
			{
				object result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine)
				{
					start_coroutine((MonoBehaviour)c, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void awake(Component c)
		{
			if (c.gameObject.live)
			{
				call(c, "Awake", null);
			}
		}

		internal static void start_coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new routine_state { owner = owner, routine = routine };
			if (advance(r))
			{
				routines.Add(r);
			}
		}

		// Runs a routine to its next yield; false once it has ended.
		static bool advance(routine_state r)
		{
			try
			{
				if (!r.routine.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + ": " + e.Message);
				return false;
			}
			r.resume_at = r.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
			r.frame = Time.frameCount;
			return true;
		}

		static void mouse_messages()
		{
			Camera camera = Camera.mainCamera;
			GameObject over = camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
			if (over != mouse_over)
			{
				send(mouse_over, "OnMouseExit", null);
				send(over, "OnMouseEnter", null);
				mouse_over = over;
			}
			// Only enter, over and exit are sent; Unity also sends OnMouseDown, OnMouseUp and
			// OnMouseDrag.
			send(over, "OnMouseOver", null);
		}

		static void physics_step()
		{
			foreach (Rigidbody body in components<Rigidbody>().Where(b => !b.isKinematic))
			{
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			List<Collider> all = components<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (all[i].gameObject != all[j].gameObject && Physics.overlap(all[i], all[j]))
					{
						now.Add(all[i].id < all[j].id ? (all[i], all[j]) : (all[j], all[i]));
					}
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				bool was = touching.Contains((a, b));
				// Any overlapping pair on different objects gets these messages, with or without a
				// Rigidbody; Unity sends them only when at least one of the two has a Rigidbody.
				if (a.isTrigger || b.isTrigger)
				{
					string message = was ? "OnTriggerStay" : "OnTriggerEnter";
					send(a.gameObject, message, b);
					send(b.gameObject, message, a);
				}
				else
				{
					string message = was ? "OnCollisionStay" : "OnCollisionEnter";
					send(a.gameObject, message, new Collision { collider = b });
					send(b.gameObject, message, new Collision { collider = a });
				}
			}
			// Only triggers get an exit message; a solid pair that stops touching gets no
			// OnCollisionExit, unlike in Unity.
			foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)))
			{
				send(a.gameObject, "OnTriggerExit", b);
				send(b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}

		internal static void destroy_now(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray())
				{
					destroy_now(child.gameObject);
				}
				g.transform.parent?.children.Remove(g.transform);
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static void load_level(string name)
		{
			foreach (GameObject g in objects.Where(g => !g.transform.root.gameObject.kept).ToArray())
			{
				destroy_now(g);
			}
			levels[name]();
		}
	}

	public static class Physics
	{
		internal static bool overlap(Collider a, Collider b) => Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;

		/// <summary>The nearest sphere that the ray enters within distance; none from inside a sphere.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			hitInfo = default;
			foreach (Collider c in Host.components<Collider>())
			{
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				float miss = Vector3.Dot(to, to) - along * along;
				float r2 = c.radius * c.radius;
				if (miss > r2 || Vector3.Dot(to, to) <= r2)
				{
					continue;
				}
				float t = along - (float)Math.Sqrt(r2 - miss);
				if (t >= 0 && t <= distance)
				{
					distance = t;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
