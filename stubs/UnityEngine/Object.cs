// Stand-in for Unity's engine: Object, GameObject, Component, Behaviour, MonoBehaviour, coroutines and attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine {
	public class Object {
		static int lastId;
		internal bool destroyed;
		int id = ++lastId;
		public virtual string name { get; set; }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return (o == null || o is Object) && this == (Object)o; }
		public override int GetHashCode() { return id; }

		public static void Destroy(Object obj, float t = 0f) { if (obj) Host.DestroyLater(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (obj) Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Clone.Make(original, null, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone.Make(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		internal object Copy() { return MemberwiseClone(); }

		public static Object[] FindObjectsOfType(Type type) {
			var found = new List<Object>();
			foreach (GameObject go in Host.live)
				if (go.activeInHierarchy) {
					if (type.IsInstanceOfType(go)) found.Add(go);
					foreach (Component c in go.comps) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
				}
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return a as Object[] ?? found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { Object[] a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool self = true, keep, prefab;
		internal List<Component> comps = new List<Component>();
		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") {}
		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			Host.live.Add(this);
			foreach (Type t in components) AddComponent(t);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { if (self == value) return; self = value; Host.Refresh(this); }

		public Component GetComponent(Type t) { foreach (Component c in comps) if (t.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		void Tree(List<GameObject> list, bool inactive) {
			if (!inactive && !activeInHierarchy) return;
			list.Add(this);
			foreach (Transform c in transform.children) c.gameObject.Tree(list, inactive);
		}
		List<Component> Below(Type t, bool inactive) {
			var list = new List<GameObject>(); Tree(list, inactive);
			return list.SelectMany(g => g.comps).Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToList();
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)Below(typeof(T), includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Below(typeof(T), includeInactive).Cast<T>().ToArray(); }

		public Component AddComponent(Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			if (t == typeof(Transform)) return transform;
			if (t == typeof(RectTransform) || (t.Namespace ?? "").StartsWith("UnityEngine.UI") || t.Name.StartsWith("Canvas")) {
				if (!(transform is RectTransform)) transform.Become(new RectTransform());
				if (t == typeof(RectTransform)) return transform;
			}
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			comps.Add(c);
			Host.Refresh(this, false);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) {
			bool got = false;
			if (activeInHierarchy)
				foreach (Component c in comps.ToArray())
					if (c is MonoBehaviour && !c.destroyed) got |= Host.Send((MonoBehaviour)c, m, arg);
			if (!got && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + m + " has no receiver!");
		}
		public void SendMessage(string m, SendMessageOptions o) { SendMessage(m, null, o); }

		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				string[] p = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject r in Host.live) if (r.transform.parent == null && r.name == p[0] && r.activeInHierarchy) { Transform t = r.transform.Find(p[1]); if (t && t.gameObject.activeInHierarchy) return t.gameObject; }
				return null;
			}
			return Host.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(m, arg, o); }
		public void SendMessage(string m, SendMessageOptions o) { gameObject.SendMessage(m, null, o); }
	}

	public class Behaviour : Component {
		internal bool on = true, awoken, live, started;
		public bool enabled { get { return on; } set { if (on == value) return; on = value; Host.Refresh(gameObject, false); } }
		// Awake on first activation, then OnEnable/OnDisable as active-and-enabled changes.
		internal void Sync() {
			if (destroyed || gameObject.prefab) return;
			var mb = this as MonoBehaviour;
			if (!awoken && gameObject.activeInHierarchy) { awoken = true; if (mb != null) Host.Call(mb, "Awake"); }
			bool want = on && !destroyed && gameObject.activeInHierarchy;
			if (want == live || (want && !awoken)) return;
			live = want;
			if (mb != null) Host.Call(mb, want ? "OnEnable" : "OnDisable");
		}
	}

	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction {}
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner; internal string name;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait; internal float until; internal int frame; internal bool done;
	}
	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string m, float t) { Host.invokes.Add(new Host.Inv { mb = this, name = m, at = Time.time + t }); }
		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.mb == (object)this); }
		public void CancelInvoke(string m) { Host.invokes.RemoveAll(i => i.mb == (object)this && i.name == m); }
		public Coroutine StartCoroutine(IEnumerator e) { return Host.Run(this, e, null); }
		public Coroutine StartCoroutine(string m, object arg = null) {
			MethodInfo mi = Host.Method(GetType(), m, arg == null ? 0 : 1);
			if (mi == null) { Debug.LogError("Coroutine '" + m + "' couldn't be started!"); return null; }
			// While the object is inactive, this stub does not invoke the named method, whereas
			// Unity logs an error and starts no coroutine.
			if (!gameObject.activeInHierarchy) return Host.Run(this, null, m);
			return Host.Run(this, (IEnumerator)mi.Invoke(this, arg == null ? null : new[] { arg }), m);
		}
		public void StopCoroutine(string m) { Host.Stop(c => c.owner == (object)this && c.name == m); }
		public void StopAllCoroutines() { Host.Stop(c => c.owner == (object)this); }
		public static void print(object m) { Debug.Log(m); }
	}

	// Instantiate: deep copy of the hierarchy; serialized fields copied with references inside it remapped.
	static class Clone {
		static readonly object Skip = new object();
		static readonly Assembly stubs = typeof(Object).Assembly;
		internal static Object Make(Object original, Transform parent, bool pose, Vector3 pos, Quaternion rot) {
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Unlike Unity, whose copy gets its own serialized data, an Object outside a hierarchy
			// is copied with MemberwiseClone, so arrays and lists it holds stay shared with the
			// original.
			if (src == null) { var o = (Object)original.Copy(); o.name = original.name + "(Clone)"; return o; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			Host.quiet++;
			try {
				root = Tree(src, map);
				foreach (var kv in map.ToArray()) if (kv.Key is Component && !(kv.Key is Transform)) Fields(kv.Key, kv.Value, map);
				root.name = src.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, false);
				if (pose) { root.transform.position = pos; root.transform.rotation = rot; }
			} finally { Host.quiet--; }
			Host.Refresh(root);
			return (Object)map[original];
		}
		static GameObject Tree(GameObject src, Dictionary<object, object> map) {
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, self = src.self };
			if (src.transform is RectTransform) go.transform.Become(new RectTransform());
			go.transform.CopyPose(src.transform);
			map[src] = go; map[src.transform] = go.transform;
			foreach (Component c in src.comps)
				if (!(c is Transform) && !c.destroyed) {
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.gameObject = go; go.comps.Add(n); map[c] = n;
					if (c is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
				}
			foreach (Transform ch in src.transform.children) Tree(ch.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}
		static void Fields(object src, object dst, Dictionary<object, object> map) {
			for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
				bool all = t.Assembly == stubs;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!all && (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
					object v = Map(f.GetValue(src), map, all);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
		}
		static object Map(object v, Dictionary<object, object> map, bool all) {
			object m;
			if (v == null || v is string || v is MemberInfo || v.GetType().IsValueType) return v;
			// A plain object reached through several fields is copied once here and that copy is
			// shared. Without SerializeReference, Unity's serializer gives each such field a
			// separate copy.
			if (map.TryGetValue(v, out m)) return m;
			if (v is Object) return v;
			Type t = v.GetType();
			if (v is Delegate) {
				if (!all) return Skip;
				Delegate r = null;
				foreach (Delegate d in ((Delegate)v).GetInvocationList())
					r = Delegate.Combine(r, d.Target != null && map.TryGetValue(d.Target, out m) ? Delegate.CreateDelegate(t, m, d.Method) : d);
				return r;
			}
			if (v is Array) {
				var a = (Array)v; var n = Array.CreateInstance(t.GetElementType(), a.Length); map[v] = n;
				for (int i = 0; i < a.Length; i++) { object e = Map(a.GetValue(i), map, all); n.SetValue(e == Skip ? null : e, i); }
				return n;
			}
			if (v is IList && t.IsGenericType) {
				var n = (IList)Activator.CreateInstance(t); map[v] = n;
				foreach (object e in (IList)v) { object x = Map(e, map, all); n.Add(x == Skip ? null : x); }
				return n;
			}
			if (v is IDictionary) {
				if (!all) return Skip;
				var n = (IDictionary)Activator.CreateInstance(t); map[v] = n;
				foreach (DictionaryEntry e in (IDictionary)v) n[e.Key] = Map(e.Value, map, all);
				return n;
			}
			if (!all && !t.IsDefined(typeof(SerializableAttribute), false)) return Skip;
			object c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			map[v] = c;
			Fields(v, c, map);
			return c;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type t) { m_Type0 = t; }
		public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
		public RequireComponent(Type t, Type t1, Type t2) { m_Type0 = t; m_Type1 = t1; m_Type2 = t2; }
	}
	public sealed class HideInInspector : Attribute {}
	public sealed class SerializeField : Attribute {}
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) {} }
	public sealed class MultilineAttribute : Attribute { public MultilineAttribute() {} public MultilineAttribute(int lines) {} }
	public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() {} public TextAreaAttribute(int min, int max) {} }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
}
