// Stand-in for Unity's Transform: the hierarchy (parent, children, Find, GetChild) and the local
// and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 position = this.position;
				Quaternion rotation = this.rotation;
				Vector3 scale = lossyScale;
				SetParentKeepLocal(value);
				this.position = position;
				this.rotation = rotation;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
			}
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		internal void SetParentKeepLocal(Transform value)
		{
			bool wasActive = go.activeInHierarchy;
			List<Behaviour> before = wasActive ? EnabledScripts() : null;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
			if (!wasActive && go.activeInHierarchy)
				Engine.Activate(ScriptsInHierarchy());
			else if (wasActive && !go.activeInHierarchy)
				Engine.Deactivate(before);
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part) {
						next = child;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		// Every child leaves for the scene root, keeping its world position.
		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}

		public Vector3 lossyScale {
			get {
				Vector3 s = localScale;
				// The scale is multiplied component by component and rotations are ignored, unlike
				// Unity, whose lossyScale is taken from the world matrix; with a rotated parent
				// that is not uniformly scaled, the results here differ from Unity's.
				return parentTransform == null ? s : Vector3.Scale(parentTransform.lossyScale, s);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right {
			get { return rotation * Vector3.right; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = (parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - localPosition;
			p = Quaternion.Inverse(localRotation) * p;
			return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero)
				rotation = Quaternion.LookRotation(direction, Vector3.up);
		}

		internal void Collect<T>(List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in children)
				child.Collect(found, includeInactive);
		}

		internal List<Behaviour> ScriptsInHierarchy()
		{
			List<Behaviour> found = new List<Behaviour>();
			CollectScripts(found);
			return found;
		}

		void CollectScripts(List<Behaviour> found)
		{
			if (!go.activeSelfFlag)
				return;
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					found.Add((Behaviour)c);
			foreach (Transform child in children)
				child.CollectScripts(found);
		}

		internal List<Behaviour> EnabledScripts()
		{
			List<Behaviour> found = ScriptsInHierarchy();
			found.RemoveAll(delegate(Behaviour b) { return !b.enabledFlag || !((MonoBehaviour)b).awoken; });
			return found;
		}
	}
}
