// Stand-in for the Unity engine's physics: box colliders, rigid bodies moved by velocity and
// gravity, trigger and collision messages on overlap, and raycasts. No bounce, no friction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Rigidbody attachedBody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal bool Live { get { return enabled && !destroyed && gameObject.active && !gameObject.isPrefab; } }

		/// <summary>The box in world space: centre, axes and half sizes.</summary>
		internal virtual bool Box(out Vector3 center, out Quaternion rotation, out Vector3 half)
		{
			center = transform.position; rotation = transform.rotation; half = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Vector3 extents { get { return size / 2; } set { size = value * 2; } }

		internal override bool Box(out Vector3 c, out Quaternion rotation, out Vector3 half)
		{
			c = transform.TransformPoint(center);
			rotation = transform.rotation;
			Vector3 s = transform.lossyScale;
			half = new Vector3(Math.Abs(s.x * size.x) / 2, Math.Abs(s.y * size.y) / 2, Math.Abs(s.z * size.z) / 2);
			return true;
		}
	}

	/// <summary>
	/// AddForceAtPosition below ignores its position and treats the mass as 1, so unlike Unity it
	/// never adds spin and gives every body the same change of velocity.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;

		/// <summary>With a mass of 1 the force changes the velocity directly.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force * Time.fixedDeltaTime; }
	}

	public class Collision
	{
		/// <summary>
		/// Only the other collider is set; Unity's Collision also carries contact points and the
		/// relative velocity.
		/// </summary>
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Read-only here, while Unity lets Physics.gravity be set.
		/// </summary>
		public static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		internal static void Reset() { touching = new HashSet<(int, int)>(); }

		struct Shape
		{
			public Collider collider;
			public Rigidbody body;
			public Vector3 c, h, min, max;
			public Quaternion r;
		}

		static List<Shape> Shapes()
		{
			List<Shape> shapes = new List<Shape>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.active) continue;
				foreach (Component comp in go.components)
				{
					Collider col = comp as Collider;
					if (col == null || !col.Live || !col.Box(out Vector3 c, out Quaternion r, out Vector3 h)) continue;
					Vector3 ext = Vector3.zero;
					for (int i = 0; i < 3; i++)
					{
						Vector3 axis = r * Unit(i);
						ext += new Vector3(Math.Abs(axis.x), Math.Abs(axis.y), Math.Abs(axis.z)) * h[i];
					}
					shapes.Add(new Shape { collider = col, body = col.attachedBody, c = c, h = h, r = r, min = c - ext, max = c + ext });
				}
			}
			return shapes;
		}

		static Vector3 Unit(int i) { return i == 0 ? Vector3.right : i == 1 ? Vector3.up : Vector3.forward; }

		/// <summary>Moves every body, then sends the messages of the overlaps that began or ended.</summary>
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.SceneObjects())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || !go.active) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				go.transform.position += rb.velocity * dt;
				float spin = rb.angularVelocity.magnitude;
				if (spin > 1e-4f) go.transform.rotation = Quaternion.AngleAxis(spin * dt * Mathf.Rad2Deg, rb.angularVelocity) * go.transform.rotation;
			}
			List<Shape> shapes = Shapes();
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<(Shape, Shape)> began = new List<(Shape, Shape)>();
			for (int i = 0; i < shapes.Count; i++)
			{
				if (shapes[i].body == null) continue;
				for (int j = 0; j < shapes.Count; j++)
				{
					Shape a = shapes[i], b = shapes[j];
					if (i == j || (b.body != null && (j < i || b.body == a.body))) continue;
					if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y || a.max.z < b.min.z || b.max.z < a.min.z) continue;
					if (!Overlap(a, b)) continue;
					(int, int) key = Key(a.collider, b.collider);
					now.Add(key);
					if (!touching.Contains(key)) began.Add((a, b));
				}
			}
			Dictionary<int, Collider> byId = new Dictionary<int, Collider>();
			foreach (Shape s in shapes) byId[s.collider.id] = s.collider;
			foreach ((int, int) key in touching)
			{
				if (now.Contains(key) || !byId.TryGetValue(key.Item1, out Collider a) || !byId.TryGetValue(key.Item2, out Collider b)) continue;
				// A solid pair that stops touching gets OnCollisionExit, but a trigger pair sends
				// nothing, where Unity sends OnTriggerExit to both.
				if (!a.isTrigger && !b.isTrigger)
				{
					Send(a, "OnCollisionExit", new Collision { collider = b });
					Send(b, "OnCollisionExit", new Collision { collider = a });
				}
			}
			touching = now;
			// Only overlaps that began this step send messages; unlike Unity, no OnTriggerStay or
			// OnCollisionStay goes out while a pair keeps touching.
			foreach ((Shape a, Shape b) in began)
			{
				if (a.collider.isTrigger || b.collider.isTrigger)
				{
					Send(a.collider, "OnTriggerEnter", b.collider);
					Send(b.collider, "OnTriggerEnter", a.collider);
				}
				else
				{
					Send(a.collider, "OnCollisionEnter", new Collision { collider = b.collider });
					Send(b.collider, "OnCollisionEnter", new Collision { collider = a.collider });
				}
			}
		}

		static (int, int) Key(Collider a, Collider b) { return a.id < b.id ? (a.id, b.id) : (b.id, a.id); }

		static void Send(Collider to, string message, object arg)
		{
			if (!to.gameObject.active || to.destroyed) return;
			try { to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver); }
			catch (Exception e) { Engine.LogException(e); }
		}

		/// <summary>Separating-axis test of two oriented boxes.</summary>
		static bool Overlap(Shape a, Shape b)
		{
			Vector3[] aa = { a.r * Vector3.right, a.r * Vector3.up, a.r * Vector3.forward };
			Vector3[] ba = { b.r * Vector3.right, b.r * Vector3.up, b.r * Vector3.forward };
			List<Vector3> axes = new List<Vector3>(aa);
			axes.AddRange(ba);
			foreach (Vector3 x in aa) foreach (Vector3 y in ba) { Vector3 c = Vector3.Cross(x, y); if (c.sqrMagnitude > 1e-6f) axes.Add(c.normalized); }
			Vector3 d = b.c - a.c;
			foreach (Vector3 axis in axes)
			{
				float ra = 0, rb = 0;
				for (int i = 0; i < 3; i++) { ra += a.h[i] * Math.Abs(Vector3.Dot(aa[i], axis)); rb += b.h[i] * Math.Abs(Vector3.Dot(ba[i], axis)); }
				if (Math.Abs(Vector3.Dot(d, axis)) > ra + rb) return false;
			}
			return true;
		}

		public static bool Raycast(Ray ray) { return Raycast(ray, out RaycastHit hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			RaycastHit[] hits = RaycastAll(ray, distance);
			hit = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}

		/// <summary>Every enabled box the ray enters within the distance, nearest first. Objects on
		/// layer 2 (Ignore Raycast) are passed over, and a ray that starts inside a box does not hit it.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Shape s in Shapes())
			{
				if (s.collider.gameObject.layer == 2) continue;
				Quaternion inv = Quaternion.Inverse(s.r);
				Vector3 o = inv * (ray.origin - s.c), d = inv * ray.direction;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > s.h[i]) miss = true; continue; }
					float t1 = (-s.h[i] - o[i]) / d[i], t2 = (s.h[i] - o[i]) / d[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
					if (tmin > tmax) miss = true;
				}
				if (miss || tmin < 0 || tmin > distance) continue;
				hits.Add(new RaycastHit { collider = s.collider, distance = tmin, point = ray.GetPoint(tmin) });
			}
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits.ToArray();
		}
	}
}
