// Stand-in for the game engine's physics (UnityEngine): colliders as axis-aligned boxes taken from
// the transform, raycasts, overlap spheres, trigger messages and a character controller that walks
// on the ground plane y = 0.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}

		public bool Contains(Vector3 p)
		{
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		public Vector3 ClosestPoint(Vector3 p)
		{
			return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public abstract class Collider : Component
	{
		[SerializeField] bool enabledValue = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

		internal abstract Vector3 boxSize();

		public Bounds bounds
		{
			get {
				Vector3 scale = transform.lossyScale;
				Vector3 s = boxSize();
				// Only position and scale are applied: the box is not enlarged for the transform's
				// rotation, whereas Unity's bounds enclose the rotated collider.
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x * scale.x), Math.Abs(s.y * scale.y), Math.Abs(s.z * scale.z)));
			}
		}

		internal bool live { get { return enabledValue && !destroyed && !destroyRequested && gameObject.activeInHierarchy && !gameObject.destroyRequested; } }

		// Bodies that move: colliders in a hierarchy whose root has a character controller.
		internal bool moving { get { return transform.root.GetComponent<CharacterController>() != null; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 boxSize() { return size; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is tested as its enclosing cube, so near the cube's corners it is hit where
		/// Unity's sphere would not be.
		/// </summary>
		internal override Vector3 boxSize() { return Vector3.one * radius * 2f; }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 boxSize() { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		bool grounded;
		Vector3 lastVelocity;

		internal override Vector3 boxSize() { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); }

		public bool isGrounded { get { return grounded; } }
		public Vector3 velocity { get { return lastVelocity; } }

		/// <summary>Moves by the motion, never below the ground plane y = 0, and rests on it.</summary>
		public void Move(Vector3 motion)
		{
			Vector3 before = transform.position;
			transform.position = before + motion;
			float bottom = bounds.min.y;
			grounded = bottom <= 1e-4f;
			if (bottom < 0f) {
				transform.position -= new Vector3(0, bottom, 0);
			}
			lastVelocity = (transform.position - before) / Time.deltaTime;
		}
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Animal", "Player" };

		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		static IEnumerable<Collider> colliders()
		{
			foreach (GameObject go in Engine.objects.ToList()) {
				if (go.activeInHierarchy && !go.destroyRequested) {
					foreach (Collider c in go.components.OfType<Collider>()) {
						if (c.live) {
							yield return c;
						}
					}
				}
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>The nearest solid collider on the way; triggers and colliders holding the origin are passed through.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in colliders()) {
				// Triggers are always skipped here; Unity's Raycast hits triggers by default, as
				// set by Physics.queriesHitTriggers.
				if (c.isTrigger || ((1 << c.gameObject.layer) & layerMask) == 0) {
					continue;
				}
				Bounds b = c.bounds;
				if (b.Contains(origin)) {
					continue;
				}
				float t;
				if (intersect(b, origin, d, out t) && t <= best) {
					best = t;
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static bool intersect(Bounds b, Vector3 o, Vector3 d, out float t)
		{
			float tMin = 0f;
			float tMax = float.PositiveInfinity;
			float[] origin = { o.x, o.y, o.z };
			float[] dir = { d.x, d.y, d.z };
			float[] min = { b.min.x, b.min.y, b.min.z };
			float[] max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(dir[i]) < 1e-8f) {
					if (origin[i] < min[i] || origin[i] > max[i]) {
						t = 0f;
						return false;
					}
					continue;
				}
				float t1 = (min[i] - origin[i]) / dir[i];
				float t2 = (max[i] - origin[i]) / dir[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			t = tMin;
			return tMin <= tMax;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0)
		{
			return colliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0
				&& (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
		}

		/// <summary>
		/// Sends OnTriggerEnter/Stay/Exit to both sides of every overlapping pair where one is a
		/// trigger and one is a moving body.
		/// </summary>
		internal static void simulate(HashSet<(Collider, Collider)> touching)
		{
			List<Collider> all = colliders().ToList();
			Dictionary<Collider, Bounds> bounds = all.ToDictionary(c => c, c => c.bounds);
			List<Collider> moving = all.Where(c => c.moving).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider m in moving) {
				foreach (Collider c in all) {
					// Pairs form only when one side is under a root with a CharacterController;
					// Unity also raises trigger messages for bodies with a Rigidbody.
					if (c == m || (!m.isTrigger && !c.isTrigger) || c.transform.root == m.transform.root) {
						continue;
					}
					if (c.moving && all.IndexOf(c) < all.IndexOf(m)) {
						continue;
					}
					if (bounds[m].Intersects(bounds[c])) {
						now.Add((m, c));
					}
				}
			}
			foreach ((Collider a, Collider b) in now) {
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				send(a, message, b);
				send(b, message, a);
			}
			foreach ((Collider a, Collider b) in touching) {
				if (!now.Contains((a, b)) && a.live && b.live) {
					send(a, "OnTriggerExit", b);
					send(b, "OnTriggerExit", a);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void send(Collider to, string message, Collider other)
		{
			if (!to.live) {
				return;
			}
			foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				if (mb.awoken && mb.has(message)) {
					Engine.safely(mb, message, other);
				}
			}
		}
	}
}
