// Stand-in for the Unity 4 engine's built-in components (audio, camera, physics, particles): no
// sound, drawing or rotation; boxes that rays and bodies meet, only what the game's scripts call.
using System;
using System.Linq;

namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public int oneShots;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots++; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots++; }
	}

	// Orthographic along +z with no rotation.
	public class Camera : Behaviour {
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest box that the ray enters; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (BoxCollider box in Engine.Live<BoxCollider>()) {
				Vector3 min = box.min, max = box.max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int a = 0; a < 3; a++) {
					float o = At(origin, a), step = At(d, a), t1 = (At(min, a) - o) / step, t2 = (At(max, a) - o) / step;
					if (step != 0) {
						enter = Math.Max(enter, Math.Min(t1, t2));
						exit = Math.Min(exit, Math.Max(t1, t2));
					} else if (o < At(min, a) || o > At(max, a))
						exit = float.NegativeInfinity;
				}
				if (enter > 0 && enter <= exit && enter <= maxDistance) {
					maxDistance = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		static float At(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
		internal bool Overlaps(BoxCollider o) {
			return min.x <= o.max.x && o.min.x <= max.x && min.y <= o.max.y && o.min.y <= max.y && min.z <= o.max.z && o.min.z <= max.z;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		// Mass 1, rotation ignored: the force acts over this frame's time.
		public void AddRelativeForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.deltaTime; }
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public class ParticleSystem : Component {
		public bool loop = true, enableEmission = true;
	}
}
