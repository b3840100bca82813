// A stand-in for the Unity engine, not the engine: one collider, the ground plane y = 0, no gravity
// of its own and no wheel physics; bodies move by the velocity they are given.
using System;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			float s = -origin.y / direction.y;
			hitInfo = new RaycastHit { point = origin + direction * s };
			return s >= 0 && s * direction.magnitude <= maxDistance;
		}

		public static void Simulate (float step) {
			foreach (GameObject o in GameObject.scene) {
				Rigidbody body = o.rigidbody;
				if (body && !body.isKinematic) o.transform.position += body.velocity * step;
			}
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public enum ForceMode { Acceleration, Impulse }

	// Mass 1; a kinematic body takes no force.
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity, angularVelocity, centerOfMass;

		public void AddForce (Vector3 force, ForceMode mode) {
			if (!isKinematic) velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}

		public void AddTorque (Vector3 torque) {
			if (!isKinematic) angularVelocity += torque * Time.deltaTime;
		}
	}

	public class CharacterController : Component {
		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
		}
	}

	public class WheelCollider : Component {
		public float motorTorque, steerAngle, radius, suspensionDistance, rpm;
		public Vector3 center;
		// The hit under the wheel, set by the host.
		public WheelHit hit;

		public void GetGroundHit (out WheelHit hit) {
			hit = this.hit;
		}
	}

	public struct WheelHit {
		public float sidewaysSlip;
		public Vector3 point;
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class Renderer : Component {
		public Material material;
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Material : Object {
	}
}
