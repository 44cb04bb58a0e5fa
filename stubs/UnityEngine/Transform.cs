// Stands in for Unity's Transform and RectTransform: hierarchy, local and world position,
// rotation and scale (world values composed from the parents), Find by path, Translate and Rotate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World values are not stored: each read walks up the parents. SetParent saves the world pose
	/// before reparenting and writes it back when worldPositionStays is true. Afterwards it
	/// activates or deactivates the GameObject if its activeInHierarchy changed.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parent0;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parent0; } set { SetParent(value, true); } }
		public Transform root { get { return parent0 == null ? this : parent0.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool before = gameObject.activeInHierarchy;
			SetParentSilently(p);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool after = gameObject.activeInHierarchy;
			if (!before && after) gameObject.Activate();
			else if (before && !after) gameObject.Deactivate();
		}

		internal void SetParentSilently(Transform p)
		{
			if (parent0 != null) parent0.children.Remove(this);
			parent0 = p;
			if (p != null) { p.children.Add(this); gameObject.keptOnLoad = false; }
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.parent0) if (t == p) return true;
			return false;
		}

		public int GetSiblingIndex() { return parent0 == null ? 0 : parent0.children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			if (parent0 == null) return;
			parent0.children.Remove(this);
			parent0.children.Insert(Mathf.Clamp(index, 0, parent0.children.Count), this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		// ---- world values ----

		public Vector3 lossyScale
		{
			get { return parent0 == null ? localScale : Vector3.Scale(parent0.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent0 == null ? localPosition : parent0.TransformPoint(localPosition); }
			set { localPosition = parent0 == null ? value : parent0.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent0 == null ? localRotation : parent0.rotation * localRotation; }
			set { localRotation = parent0 == null ? value : Quaternion.Inverse(parent0.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? TransformDirection(translation) : translation; }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		/// <summary>
		/// Unity turns angle degrees about axis, but this stub uses axis * angle as Euler angles.
		/// The two agree only for an axis along x, y or z.
		/// </summary>
		public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle, Space.Self); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin;
		public Vector2 offsetMax;

		/// <summary>
		/// Unity also stretches the size across the anchors in the parent. Here rect comes from
		/// sizeDelta and pivot alone, and offsetMin and offsetMax are plain fields not tied to it.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}
}
