// Stands in for UnityEngine (Unity's engine): Transform, the parent/child tree with local and world placement.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		// keeps the world position, rotation and scale, as Unity does
		public Transform parent
		{
			get => parent_;
			set
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
				position = pos; rotation = rot;
				localScale = value == null ? scale : Vector3.Scale(scale, Inverse(value.lossyScale));
				Engine.Activate(gameObject); // under an active parent an object wakes, under an inactive one it sleeps
			}
		}
		public Transform root => parent_ == null ? this : parent_.root;
		/// <summary>
		/// This matches only a direct child's exact name; Unity's Find also takes a slash-separated
		/// path into deeper children.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree())); }

		static Vector3 Inverse(Vector3 s) { return new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z); }
		public Vector3 lossyScale => parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return Vector3.Scale(Inverse(lossyScale), Quaternion.Inverse(rotation) * (p - position)); }
		public Vector3 position
		{
			get => parent_ == null ? localPosition : parent_.TransformPoint(localPosition);
			set => localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parent_ == null ? localRotation : parent_.rotation * localRotation;
			set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public void LookAt(Vector3 target) { if (target != position) rotation = Quaternion.LookRotation(target - position); }
	}
}
