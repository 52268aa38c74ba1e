// Stand-in for the Unity engine (UnityEngine.dll): rigidbodies, box colliders, contacts and line
// casts. Own code written from what the game's scripts call; it is not Unity's physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float drag;
		public float mass = 1f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.parentT)
				{
					Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
					if (body) return body;
				}
				return null;
			}
		}

		internal Vector3 min, max;
		internal Rigidbody body;

		// The rigidbody it hangs under and the world-space bounds of the box, rotation included, for this step.
		internal void Refresh()
		{
			body = attachedRigidbody;
			BoxCollider box = this as BoxCollider;
			Vector3 half = box == null ? new Vector3(0.5f, 0.5f, 0.5f) : box.size / 2f;
			Vector3 center = box == null ? transform.position : transform.position + transform.rotation * box.center;
			Quaternion r = transform.rotation;
			Vector3 ax = r * new Vector3(half.x, 0, 0), ay = r * new Vector3(0, half.y, 0), az = r * new Vector3(0, 0, half.z);
			Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			min = center - ext;
			max = center + ext;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int m) { return new LayerMask { mask = m }; }

		// Built-in layers first; each other name gets the next free user layer the first time it is asked for.
		public static int NameToLayer(string layerName)
		{
			// An unknown name is added and given the next index here; Unity's NameToLayer returns
			// -1 for a layer that is not defined.
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics
	{
		static readonly Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]>();

		internal static void Clear()
		{
			contacts.Clear();
		}

		static List<Collider> Live()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Engine.scene.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			foreach (Collider c in list) c.Refresh();
			return list;
		}

		// Moves the dynamic bodies, then sends enter and exit messages for boxes that began or stopped overlapping.
		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.scene.ToArray())
			{
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body == null || body.isKinematic || !g.activeInHierarchy) continue;
				// Only drag and velocity move a body here, and useGravity and mass are never read,
				// while Unity pulls a non-kinematic body down when useGravity is set.
				body.velocity = body.velocity * Mathf.Clamp(1f - body.drag * dt, 0f, 1f);
				g.transform.position = g.transform.position + body.velocity * dt;
			}
			List<Collider> live = Live();
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> began = new List<Collider[]>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Rigidbody ra = a.body, rb = b.body;
					if ((ra == null && rb == null) || ra == rb) continue;
					// Overlapping boxes are only reported and never pushed apart, unlike Unity,
					// where solid colliders resolve the contact.
					if (!(a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z)) continue;
					long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
					now.Add(key);
					if (!contacts.ContainsKey(key)) began.Add(contacts[key] = new[] { a, b });
				}
			List<Collider[]> ended = new List<Collider[]>();
			foreach (long key in new List<long>(contacts.Keys))
				if (!now.Contains(key))
				{
					Collider[] pair = contacts[key];
					contacts.Remove(key);
					if (live.Contains(pair[0]) && live.Contains(pair[1])) ended.Add(pair);
				}
			foreach (Collider[] pair in began) Report(pair[0], pair[1], true);
			foreach (Collider[] pair in ended) Report(pair[0], pair[1], false);
		}

		static void Report(Collider a, Collider b, bool enter)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			// A non-trigger pair gets OnCollisionEnter only; Unity also sends OnCollisionExit and
			// the Stay messages.
			if (!trigger && !enter) return;
			string message = trigger ? (enter ? "OnTriggerEnter" : "OnTriggerExit") : "OnCollisionEnter";
			Tell(a, message, trigger ? (object)b : new Collision { collider = b });
			Tell(b, message, trigger ? (object)a : new Collision { collider = a });
		}

		static void Tell(Collider self, string message, object other)
		{
			Engine.SendTo(self.gameObject, message, other);
			Rigidbody body = self.body;
			if (body != null && body.gameObject != self.gameObject) Engine.SendTo(body.gameObject, message, other);
		}

		// Nearest collider on the masked layers that the segment enters; a box holding the start point is not hit.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			Vector3 d = end - start;
			float[] s = { start.x, start.y, start.z }, dir = { d.x, d.y, d.z };
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// Casts against the world-aligned bounds from Refresh, so a rotated box is hit
				// anywhere inside its enclosing box, whereas Unity casts against the rotated box
				// itself.
				float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
				float enter = 0f, exit = 1f;
				bool inside = true, miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					if (s[k] <= lo[k] || s[k] >= hi[k]) inside = false;
					if (dir[k] == 0) { miss = s[k] < lo[k] || s[k] > hi[k]; continue; }
					float t1 = (lo[k] - s[k]) / dir[k], t2 = (hi[k] - s[k]) / dir[k];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
					miss = enter > exit;
				}
				if (miss || inside || enter >= best) continue;
				best = enter;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}
}
