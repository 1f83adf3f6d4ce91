// Stands in for Unity's built-in components: audio, camera, renderers, animator, navigation, physics and text assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public void PlayOneShot(AudioClip clip)
		{
			if (!clip) { Debug.Log("PlayOneShot was called with a null AudioClip."); return; }
			Debug.Log("Sound " + clip.name + (mute || AudioListener.volume == 0 ? " (muted)" : ""));
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		internal override void Cloned() { base.Cloned(); parameters = new Dictionary<string, object>(parameters); }

		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3? target, path;
		bool stopped;
		public float speed = 3.5f;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}
		public bool pathPending { get { return !Equals(target, path); } }
		public float remainingDistance { get { return path == null ? 0 : Vector3.Distance(transform.position, path.Value); } }
		public bool isOnNavMesh { get { return enabled; } }
		public void Stop() { stopped = true; }

		/// <summary>
		/// Moves straight toward the destination at speed units per second, ignoring obstacles;
		/// Unity's agent follows a path planned over the navigation mesh.
		/// </summary>
		internal override void Tick()
		{
			if (!enabled) return;
			path = target;
			if (stopped || target == null) return;
			float left = remainingDistance, step = speed * Time.deltaTime;
			transform.position = left <= step ? destination : Vector3.Lerp(transform.position, destination, step / left);
		}
	}

	/// <summary>
	/// Every collider here is a sphere of radius around its object's position; Unity's base
	/// Collider has no radius.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
		internal bool on { get { return enabled && gameObject.live && gameObject.activeInHierarchy; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Transform transform;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> All() { return Engine.objects.ToList().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.on); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction * (1f / direction.magnitude);
			foreach (Collider c in All())
			{
				Vector3 toCenter = c.transform.position - origin;
				float along = Vector3.Dot(toCenter, dir);
				float miss = Vector3.Dot(toCenter, toCenter) - along * along, r2 = c.radius * c.radius;
				if (miss > r2) continue;
				// From inside a sphere the far crossing is used, so that collider is still hit,
				// unlike Unity, where a ray starting inside a collider does not detect it.
				float half = (float)Math.Sqrt(r2 - miss), t = along - half < 0 ? along + half : along - half;
				if (t >= 0 && t < hit.distance) hit = new RaycastHit { point = origin + dir * t, distance = t, collider = c };
			}
			return hit.collider != null;
		}

		internal static void Contacts()
		{
			List<Collider> all = All().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.transform.root == b.transform.root || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Messages are sent with no Rigidbody on either object, which Unity requires
					// on at least one, and only Enter is sent, never Stay or Exit.
					if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
					else
					{
						Vector3 point = Vector3.Lerp(a.transform.position, b.transform.position, 0.5f);
						Send(a, "OnCollisionEnter", new Collision { transform = b.transform, contacts = new[] { new ContactPoint { point = point } } });
						Send(b, "OnCollisionEnter", new Collision { transform = a.transform, contacts = new[] { new ContactPoint { point = point } } });
					}
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(Collider to, string message, object argument)
		{
			foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (m.isActiveAndEnabled) Engine.Call(m, message, argument);
		}
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}
}
