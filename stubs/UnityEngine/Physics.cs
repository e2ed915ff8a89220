// Stand-in for the Unity engine's physics (not the engine itself): colliders are boxes of a given
// size around their transforms, a CharacterController slides on the ground plane, a Rigidbody keeps
// the force it is given, raycasts hit the nearest box, and triggers tell of first overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		internal Vector3 min => transform.position - size / 2;
		internal Vector3 max => transform.position + size / 2;
		internal bool Holds(Vector3 p) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		internal bool Touches(Collider o) => min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
	}

	public class CharacterController : Collider
	{
		public bool SimpleMove(Vector3 speed)
		{
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;
		public void AddForce(Vector3 force) => this.force = this.force + force;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Collider[] Colliders() => Engine.Live().SelectMany(o => o.components.OfType<Collider>()).ToArray();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default;
			var d = direction.normalized;
			float best = maxDistance;
			foreach (var c in Colliders())
			{
				if ((layerMask & 1 << c.gameObject.layer) == 0 || c.Holds(origin)) continue;
				float near = 0, far = best;
				var normal = Vector3.zero;
				for (int a = 0; a < 3 && near <= far; a++)
				{
					if (Math.Abs(d[a]) < 1e-7f) { if (origin[a] < c.min[a] || origin[a] > c.max[a]) far = -1; continue; }
					float t1 = (c.min[a] - origin[a]) / d[a], t2 = (c.max[a] - origin[a]) / d[a];
					if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); normal = Vector3.zero; normal[a] = d[a] > 0 ? -1 : 1; }
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best)
				{
					best = near;
					hit = new RaycastHit { point = origin + d * near, normal = normal, collider = c };
				}
			}
			return hit.collider != null;
		}

		// OnTriggerEnter goes to both sides when a CharacterController or Rigidbody first overlaps a trigger.
		internal static void Triggers()
		{
			var all = Colliders();
			foreach (var m in all.Where(c => c is CharacterController || c.GetComponent<Rigidbody>() != null))
				foreach (var t in all.Where(c => c.isTrigger && c.gameObject != m.gameObject))
				{
					if (!m.Touches(t)) contacts.Remove((m, t));
					else if (contacts.Add((m, t)))
					{
						Engine.Send(t.gameObject, "OnTriggerEnter", m);
						Engine.Send(m.gameObject, "OnTriggerEnter", t);
					}
				}
		}
	}
}
