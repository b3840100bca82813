// A stand-in for the Unity engine, not the engine: a pose in a hierarchy, unit scale.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Unlike Unity's Transform, this class derives from no Component, so it has no gameObject or
	/// GetComponent of its own.
	/// </summary>
	public class Transform {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 eulerAngles {
			get {
				Quaternion q = rotation;
				return Quaternion.Angles(q * Vector3.right, q * Vector3.up, q * Vector3.forward);
			}
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * point;
		}

		public Vector3 TransformPoint (float x, float y, float z) {
			return TransformPoint(new Vector3(x, y, z));
		}

		public void LookAt (Transform target) {
			LookAt(target, Vector3.up);
		}

		public void LookAt (Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}

		public void DetachChildren () {
			foreach (Transform child in children.ToArray()) child.parent = null;
		}
	}
}
