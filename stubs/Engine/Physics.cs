// Stand-in for Unity's physics, plainly: a non-kinematic Rigidbody moves by its velocity (and gravity) each
// physics step; enabled colliders of active objects touch when their world bounds overlap, and on first touch
// both sides get OnTriggerEnter (a trigger is involved) or OnCollisionEnter. At least one side needs a Rigidbody.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		/// <summary>
		/// Does nothing here, since bodies in this stub never sleep; Unity's WakeUp wakes a
		/// sleeping body.
		/// </summary>
		public void WakeUp() { }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.gameObject.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
				return null;
			}
		}
		internal virtual (Vector3 min, Vector3 max) Bounds() => Box(Vector3.zero, Vector3.one);

		internal (Vector3, Vector3) Box(Vector3 center, Vector3 size)
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1;
			for (int i = 0; i < 8; i++)
			{
				var p = transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return (min, max);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override (Vector3 min, Vector3 max) Bounds() => Box(center, size);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; }
		public float radius { get; set; } = 0.5f;
		internal override (Vector3 min, Vector3 max) Bounds()
		{
			var s = transform.lossyScale;
			var r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			var c = transform.TransformPoint(center);
			return (c - Vector3.one * r, c + Vector3.one * r);
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		/// <summary>
		/// Fixed and not exposed, unlike Unity's settable Physics.gravity, though the value matches
		/// Unity's default.
		/// </summary>
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static void Step(float dt)
		{
			foreach (var rb in Runtime.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToArray())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.transform.position += rb.velocity * dt;
			}

			// Sweep along z, then test the other axes.
			var cols = Runtime.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>()
				.Where(c => c.enabled).Select(c => (c, b: c.Bounds(), rb: c.attachedRigidbody)).OrderBy(x => x.b.min.z).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length && cols[j].b.min.z <= cols[i].b.max.z; j++)
				{
					var (a, b) = (cols[i], cols[j]);
					// Overlapping axis-aligned world boxes count as contact, so a sphere acts as
					// its bounding box, unlike Unity's exact shapes. Touching bodies are not
					// pushed apart, and no Stay or Exit message follows.
					if (a.rb == b.rb || a.b.min.x > b.b.max.x || b.b.min.x > a.b.max.x || a.b.min.y > b.b.max.y || b.b.min.y > a.b.max.y) continue;
					now.Add(a.c.GetInstanceID() < b.c.GetInstanceID() ? (a.c, b.c) : (b.c, a.c));
				}
			var old = touching;
			touching = now;
			foreach (var pair in now)
				if (!old.Contains(pair)) Touch(pair.Item1, pair.Item2);
		}

		static void Touch(Collider a, Collider b)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (var (self, other) in new[] { (a, b), (b, a) })
			{
				var targets = new List<GameObject> { self.gameObject };
				var rb = self.attachedRigidbody;
				if (rb && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
				foreach (var go in targets)
					if (trigger) go.SendMessage("OnTriggerEnter", other);
					else go.SendMessage("OnCollisionEnter", new Collision { collider = other });
			}
		}
	}
}
