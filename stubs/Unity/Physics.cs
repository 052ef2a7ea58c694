// Stand-in for the Unity 4 engine (UnityEngine): rays against box colliders, and a top-down camera.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	// A box of its object's position and localScale.
	public class Collider : Component {
		public bool enabled { get; set; } = true;
	}

	public class Camera : Behaviour {
		// Screen (x, y) is the ray straight down through world (camera.x + x, camera.z + y).
		public Ray ScreenPointToRay(Vector3 position) {
			// Camera rotation and projection play no part, unlike Unity, which casts through the
			// camera's view from pixel coordinates.
			var p = transform.position;
			return new Ray(new Vector3(p.x + position.x, p.y, p.z + position.y), -Vector3.up);
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			var hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}

		// Nearest first; a ray that starts inside a box does not hit it.
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask = -1) {
			return PlayerLoop.Live().Where(g => (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled)
				.Select(c => Hit(ray, c)).Where(h => h.collider != null && h.distance <= distance)
				.OrderBy(h => h.distance).ToArray();
		}

		static RaycastHit Hit(Ray ray, Collider collider) {
			// The box stays on the world axes whatever the object's rotation, unlike Unity's
			// colliders, which turn with their object.
			var center = collider.transform.position;
			var half = collider.transform.localScale / 2;
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { center.x - Math.Abs(half.x), center.y - Math.Abs(half.y), center.z - Math.Abs(half.z) };
			float[] max = { center.x + Math.Abs(half.x), center.y + Math.Abs(half.y), center.z + Math.Abs(half.z) };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-6f) {
					if (o[i] < min[i] || o[i] > max[i]) {
						return new RaycastHit();
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			bool inside = o.Select((v, i) => v > min[i] && v < max[i]).All(b => b);
			if (near > far || inside) {
				return new RaycastHit();
			}
			return new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = collider };
		}
	}
}
