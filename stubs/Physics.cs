// Stand-in for Unity's physics, navigation, camera and audio (Collider, Rigidbody, Physics, NavMeshAgent,
// Camera, AudioSource, AudioClip): plain replacements. Colliders are axis-aligned boxes, bodies move by
// their velocity with no gravity, an agent walks straight to its destination, and a sound is a printed line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
			{
				velocity = velocity + force / mass * Time.deltaTime;
			}
		}

		public void Sleep()
		{
			velocity = angularVelocity = Vector3.zero;
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// The nearest box the ray enters within distance, on the layers of the mask; a box that holds the
		/// ray's origin is never hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = ~4)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Engine.Components().OfType<Collider>())
			{
				Bounds b = c.bounds;
				if ((layerMask & 1 << c.gameObject.layer) == 0 || b.Contains(ray.origin))
				{
					continue;
				}
				float near = 0, far = Mathf.Infinity;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0)
					{
						far = o < b.min[i] || o > b.max[i] ? -1 : far;
						continue;
					}
					float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= distance)
				{
					distance = near;
					hitInfo.collider = c;
					hitInfo.point = ray.origin + ray.direction * near;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Moves the bodies by their velocity, then tells both objects of every pair of colliders that has
		/// begun to overlap: OnTriggerEnter where either is a trigger, else OnCollisionEnter.
		/// </summary>
		internal static void Step()
		{
			List<Component> all = Engine.Components();
			foreach (Rigidbody r in all.OfType<Rigidbody>().Where(r => !r.isKinematic))
			{
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			}
			List<Collider> colliders = all.OfType<Collider>().ToList();
			List<(Collider, Collider)> begun = new List<(Collider, Collider)>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (Overlap(colliders[i].bounds, colliders[j].bounds))
					{
						now.Add((colliders[i], colliders[j]));
						if (!touching.Contains((colliders[i], colliders[j])))
						{
							begun.Add((colliders[i], colliders[j]));
						}
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach ((Collider a, Collider b) in begun)
			{
				Tell(a, b);
				Tell(b, a);
			}
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (a.max[i] <= b.min[i] || b.max[i] <= a.min[i])
				{
					return false;
				}
			}
			return true;
		}

		static void Tell(Collider self, Collider other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			foreach (Component c in self.gameObject.components.ToList())
			{
				Engine.Send(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision { gameObject = other.gameObject, collider = other });
			}
		}
	}

	/// <summary>Walks straight toward its destination at speed; path finding belongs to the engine.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float radius = 0.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			if (destination.HasValue)
			{
				transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
			}
		}
	}

	/// <summary>Looks straight down: a screen point's x and y are the field's x and z.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + position.x, c.y, c.z + position.y), -Vector3.up);
		}
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>The speaker: each sound is one printed line naming the object, the clip and the volume.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(gameObject.name + " plays " + (clip == null ? "nothing" : clip.name) + " at volume " + volume.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
