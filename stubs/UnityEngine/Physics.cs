// Stands in for UnityEngine (Unity's engine): plain physics (sphere and capsule colliders, triggers, raycasts, layers).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		// the shape as a segment a-b swept by a radius, in world space
		internal virtual void Shape(out Vector3 a, out Vector3 b, out float r) { a = b = transform.position; r = 0; }
		internal float Scale { get { Vector3 s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override void Shape(out Vector3 a, out Vector3 b, out float r) { a = b = transform.TransformPoint(center); r = radius * Scale; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		// upright, as the game's capsules are
		internal override void Shape(out Vector3 a, out Vector3 b, out float r)
		{
			float h = Math.Max(0, height / 2 - radius);
			a = transform.TransformPoint(center - Vector3.up * h); b = transform.TransformPoint(center + Vector3.up * h); r = radius * Scale;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string name) { return EngineHost.Layers.TryGetValue(name, out int l) ? l : -1; }
	}

	public static class Physics
	{
		internal static bool[,] ignored = new bool[32, 32];
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// as Unity: a collider turned off (its object deactivated or destroyed) leaves its pairs, so on again it enters anew
		internal static void Drop() { touching.RemoveWhere(x => !On(x.Item1) || !On(x.Item2)); }
		static bool On(Collider c) { return c && c.gameObject.activeInHierarchy; }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignored[layer1, layer2] = ignored[layer2, layer1] = ignore; }

		static List<Collider> Active() { return EngineHost.LiveObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList(); }

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction.normalized, end = origin + d * Math.Min(maxDistance, 1e6f);
			var hits = new List<RaycastHit>();
			foreach (Collider c in Active())
			{
				c.Shape(out Vector3 a, out Vector3 b, out float r);
				// Any collider that the ray segment passes within radius of counts as a hit, even
				// one the ray starts inside, which Unity's raycasts skip; each hit holds only the
				// collider, with no point or distance.
				if (Distance(origin, end, a, b) > r) continue;
				hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}

		// each frame: OnTriggerEnter on both objects of every pair that overlaps now and did not the frame before
		internal static void Step()
		{
			List<Collider> all = Active();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider p = all[i], q = all[j];
					if (p.gameObject == q.gameObject || ignored[p.gameObject.layer, q.gameObject.layer]) continue;
					p.Shape(out Vector3 a1, out Vector3 b1, out float r1);
					q.Shape(out Vector3 a2, out Vector3 b2, out float r2);
					// Any overlapping pair counts, whatever isTrigger says and with no rigidbody
					// needed, and only enter is sent, never stay or exit, unlike Unity's trigger
					// and collision messages.
					if (Distance(a1, b1, a2, b2) <= r1 + r2) now.Add((p, q));
				}
			foreach (var (p, q) in now.Where(x => !touching.Contains(x)).ToList())
			{
				if (p && q && p.gameObject.activeInHierarchy) p.gameObject.SendMessage("OnTriggerEnter", q);
				if (p && q && q.gameObject.activeInHierarchy) q.gameObject.SendMessage("OnTriggerEnter", p);
			}
			touching = now;
		}

		// closest distance between segments p1-q1 and p2-q2
		static float Distance(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2)
		{
			Vector3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
			float a = Vector3.Dot(d1, d1), e = Vector3.Dot(d2, d2), f = Vector3.Dot(d2, r), s, t;
			if (a < 1e-8f && e < 1e-8f) s = t = 0;
			else if (a < 1e-8f) { s = 0; t = Mathf.Clamp01(f / e); }
			else
			{
				float c = Vector3.Dot(d1, r);
				if (e < 1e-8f) { t = 0; s = Mathf.Clamp01(-c / a); }
				else
				{
					float b = Vector3.Dot(d1, d2), den = a * e - b * b;
					s = den > 1e-8f ? Mathf.Clamp01((b * f - c * e) / den) : 0;
					t = (b * s + f) / e;
					if (t < 0) { t = 0; s = Mathf.Clamp01(-c / a); }
					else if (t > 1) { t = 1; s = Mathf.Clamp01((b - c) / a); }
				}
			}
			return Vector3.Distance(p1 + d1 * s, p2 + d2 * t);
		}
	}
}
