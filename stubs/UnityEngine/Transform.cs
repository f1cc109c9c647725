// Stand-in for Unity's engine: Transform (local pose under a parent) and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine {
	public enum Space { World, Self }
	public class Transform : Component, IEnumerable {
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform p;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position { get { return p == null ? lp : p.TransformPoint(lp); } set { lp = p == null ? value : p.InverseTransformPoint(value); } }
		public Quaternion rotation { get { return p == null ? lr : p.rotation * lr; } set { lr = p == null ? value : Quaternion.Inverse(p.rotation) * value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This stub ignores rotation: each axis is the product of the parents' scales on that
		/// axis. Unity's lossyScale comes from the full world matrix, so the two differ under
		/// rotated parents.
		/// </summary>
		public Vector3 lossyScale { get { return p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 v) { v = lp + lr * Vector3.Scale(ls, v); return p == null ? v : p.TransformPoint(v); }
		public Vector3 InverseTransformPoint(Vector3 v) {
			if (p != null) v = p.InverseTransformPoint(v);
			v = Quaternion.Inverse(lr) * (v - lp);
			return new Vector3(ls.x == 0 ? 0 : v.x / ls.x, ls.y == 0 ? 0 : v.y / ls.y, ls.z == 0 ? 0 : v.z / ls.z);
		}

		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public void SetParent(Transform np, bool worldPositionStays = true) {
			if (np == this) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			if (p != null) p.children.Remove(this);
			p = np;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) {
				position = wp; rotation = wr;
				Vector3 s = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(s.x == 0 ? ws.x : ws.x / s.x, s.y == 0 ? ws.y : ws.y / s.y, s.z == 0 ? ws.z : ws.z / s.z);
			}
			if (p != null && p.gameObject.prefab) Host.MakePrefab(gameObject);
			Host.Refresh(gameObject);
		}
		public Transform root { get { return p == null ? this : p.root; } }
		public Transform Find(string n) {
			string[] parts = n.Split(new[] { '/' }, 2);
			foreach (Transform c in children)
				if (c.gameObject.name == parts[0]) { Transform r = parts.Length == 1 ? c : c.Find(parts[1]); if (r != null) return r; }
			return null;
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Rotate(Vector3 e, Space s = Space.Self) { Quaternion q = Quaternion.Euler(e); if (s == Space.Self) lr = lr * q; else rotation = q * rotation; }
		public void Rotate(float x, float y, float z, Space s = Space.Self) { Rotate(new Vector3(x, y, z), s); }
		public void Translate(Vector3 v, Space s = Space.Self) { position += s == Space.Self ? rotation * v : v; }
		public void LookAt(Vector3 target) { LookAt(target, Vector3.up); }
		public void LookAt(Vector3 target, Vector3 worldUp) { Vector3 d = target - position; if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp); }
		public void LookAt(Transform target) { LookAt(target.position); }

		internal void CopyPose(Transform t) {
			lp = t.lp; lr = t.lr; ls = t.ls;
			var a = t as RectTransform; var b = this as RectTransform;
			if (a != null && b != null) b.anchoredPosition = a.anchoredPosition;
		}
		// Hands this transform's place (pose, parent, children, component slot) to n.
		internal void Become(Transform n) {
			GameObject go = gameObject;
			n.gameObject = go; n.CopyPose(this); n.p = p; n.children = children;
			foreach (Transform c in children) c.p = n;
			if (p != null) p.children[p.children.IndexOf(this)] = n;
			go.comps[go.comps.IndexOf(this)] = n;
			go.transform = n;
			destroyed = true;
		}
	}

	public class RectTransform : Transform {
		/// <summary>
		/// In this stub anchoredPosition is a plain field, independent of localPosition and
		/// position. In Unity it is a property, and setting it moves the transform.
		/// </summary>
		public Vector2 anchoredPosition;
	}
}
