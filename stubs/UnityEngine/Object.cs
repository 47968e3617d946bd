// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour): Unity itself is not rebuilt, this only lets the game's
// scripts run on frames driven by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum HideFlags { None, DontSave }

	public class Object
	{
		private string mObjName;
		internal bool mDestroyed;

		public virtual string name { get { return mObjName; } set { mObjName = value; } }
		public HideFlags hideFlags;

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) && IsNull(b)) return true;
			if (IsNull(a) || IsNull(b)) return false;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }
		/// <summary>
		/// This stub has an empty body. In Unity, the object is kept alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original, null);
			Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
			if (t != null) { t.localPosition = position; t.localRotation = rotation; }
			return o;
		}
		public static Object Instantiate(Object original, Transform parent)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = GameObject.CloneTree(src, parent);
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

		public static T FindObjectOfType<T>() where T : Object
		{
			// This stub walks the components of every live object, whether active or inactive, and
			// never returns a GameObject as T because only components are checked. Unity's
			// FindObjectOfType skips inactive objects by default and can return a GameObject.
			foreach (GameObject g in GameObject.AllLive())
				foreach (Component c in g.mComponents)
					if (c is T t) return t;
			return null;
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		private bool mActiveSelf = true;
		internal bool mIsAsset;
		private Transform mTransform;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			mIsAsset = asset;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (!asset) EngineLoop.mRoots.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (mDestroyed || mIsAsset) return false;
				for (Transform t = mTransform; t != null; t = t.parent)
					if (!t.gameObject.mActiveSelf) return false;
				return true;
			}
		}
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public bool isAsset { get { return mIsAsset; } }

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			List<GameObject> before = SelfAndDescendants().Where(g => g.activeInHierarchy).ToList();
			mActiveSelf = value;
			if (value)
				foreach (GameObject g in SelfAndDescendants())
				{
					if (!g.activeInHierarchy) continue;
					foreach (Component c in g.mComponents.ToArray()) EngineLoop.Activated(c, !before.Contains(g));
				}
			else
				foreach (GameObject g in before)
					foreach (Component c in g.mComponents.ToArray()) EngineLoop.Deactivated(c);
		}
		/// <summary>
		/// This stub sets only this object's own active flag. Unity's SetActiveRecursively also
		/// sets the active flag of every descendant.
		/// </summary>
		public void SetActiveRecursively(bool v) { SetActive(v); }
		internal void SetActiveQuiet(bool v) { mActiveSelf = v; }

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform c in mTransform.mChildren.ToArray())
				foreach (GameObject g in c.gameObject.SelfAndDescendants()) yield return g;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			if (activeInHierarchy) EngineLoop.Activated(c, true);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { return mComponents.Where(c => !c.mDestroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (GameObject g in SelfAndDescendants())
			{
				if (!includeInactive && !g.activeInHierarchy && !mIsAsset) continue;
				T c = g.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return SelfAndDescendants().Where(g => includeInactive || g.activeInHierarchy || mIsAsset)
				.SelectMany(g => g.GetComponents<T>()).ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = mTransform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in mComponents.ToArray())
			{
				if (c.mDestroyed || !(c is MonoBehaviour)) continue;
				if (EngineLoop.Invoke(c, methodName, value, true)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
		{
			// The options argument is ignored here: each object is always messaged with
			// DontRequireReceiver, so no missing-receiver error is ever logged. Unity logs that
			// error under RequireReceiver when nothing in the tree receives the message.
			foreach (GameObject g in SelfAndDescendants().ToArray())
				if (g.activeInHierarchy) g.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		public bool CompareTag(string t) { return tag == t; }

		/// <summary>Finds a live, active object by name or by a path such as "UI Root/Camera".</summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			if (slash >= 0)
			{
				string first = path.Substring(0, slash);
				foreach (GameObject r in EngineLoop.mRoots.ToArray())
				{
					if (r.mDestroyed || r.transform.parent != null || r.name != first || !r.activeInHierarchy) continue;
					Transform t = r.transform.Find(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return AllLive().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return AllLive().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal static IEnumerable<GameObject> AllLive()
		{
			foreach (GameObject r in EngineLoop.mRoots.ToArray())
			{
				if (r.mDestroyed || r.transform.parent != null) continue;
				foreach (GameObject g in r.SelfAndDescendants()) if (!g.mDestroyed) yield return g;
			}
		}

		/// <summary>Copies an object tree with its components; references inside the tree point at the copies.</summary>
		internal static GameObject CloneTree(GameObject src, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyObjects(src, map);
			foreach (var pair in map.ToArray())
				if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
			root.name = src.name + "(Clone)";
			if (parent != null) root.transform.SetParent(parent, false);
			// Unity runs Awake for every component of the new tree before any OnEnable of a later one.
			foreach (GameObject g in root.SelfAndDescendants())
				if (g.activeInHierarchy)
					foreach (Component c in g.mComponents.ToArray()) EngineLoop.Activated(c, true);
			return root;
		}

		static GameObject CopyObjects(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, false);
			g.mActiveSelf = src.mActiveSelf;
			g.layer = src.layer;
			g.tag = src.tag;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localScale = src.transform.localScale;
			g.transform.localRotation = src.transform.localRotation;
			foreach (Component c in src.mComponents)
			{
				if (c is Transform || c.mDestroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.mGameObject = g;
				copy.ResetRuntimeState();
				g.mComponents.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.mChildren)
			{
				GameObject gc = CopyObjects(child.gameObject, map);
				EngineLoop.mRoots.Remove(gc);
				gc.transform.mParent = g.transform;
				g.transform.mChildren.Add(gc.transform);
			}
			return g;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(c, n); }
					else if (v is Array arr && !(v is string))
					{
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) copy.SetValue(n, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType)
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object n) ? n : e);
						f.SetValue(c, copy);
					}
					// Each copy gets its own dictionary, as Unity's clones never share their state.
					else if (v is IDictionary dict && v.GetType().IsGenericType)
					{
						IDictionary copy = (IDictionary)Activator.CreateInstance(v.GetType());
						foreach (DictionaryEntry e in dict) copy[e.Key] = e.Value is Object eo && map.TryGetValue(eo, out Object n) ? n : e.Value;
						f.SetValue(c, copy);
					}
				}
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject == null ? null : mGameObject.transform; } }
		public override string name { get { return mGameObject == null ? null : mGameObject.name; } set { if (mGameObject != null) mGameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null) { gameObject.BroadcastMessage(methodName, value); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }

		/// <summary>Clears what the engine keeps per live instance when a component is copied by Instantiate.</summary>
		internal virtual void ResetRuntimeState() { }
	}

	public class Behaviour : Component
	{
		private bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (gameObject != null && gameObject.activeInHierarchy)
					EngineLoop.Invoke(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
		public bool isActiveAndEnabled { get { return mEnabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;

		internal override void ResetRuntimeState() { mAwoken = false; mStarted = false; }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return EngineLoop.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, c => c.mMethodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, c => c.mRoutine == routine); }
		public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (mParent == p) return;
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (mParent != null) mParent.mChildren.Remove(this);
			else EngineLoop.mRoots.Remove(gameObject);
			mParent = p;
			if (p != null) p.mChildren.Add(this);
			else if (!gameObject.mIsAsset) EngineLoop.mRoots.Add(gameObject);
			// With worldPositionStays set, this stub keeps only the world position, and
			// localRotation and localScale stay unchanged. Unity also keeps the world rotation and
			// scale by adjusting the local values.
			if (worldPositionStays) position = world;
			bool nowActive = gameObject.activeInHierarchy;
			if (nowActive != wasActive)
				foreach (GameObject g in gameObject.SelfAndDescendants())
					foreach (Component c in g.mComponents.ToArray())
						if (nowActive) { if (g.activeInHierarchy) EngineLoop.Activated(c, true); }
						else EngineLoop.Deactivated(c);
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return mParent == null ? local : mParent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = mParent == null ? p : mParent.InverseTransformPoint(p);
			local = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(Div(local.x, localScale.x), Div(local.y, localScale.y), Div(local.z, localScale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		/// <summary>
		/// This stub adds v directly to localPosition. Unity's Translate(Vector3) works in the
		/// object's own space by default: it turns v by the object's world rotation and adds the
		/// result to the world position.
		/// </summary>
		public void Translate(Vector3 v) { localPosition += v; }

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int i) { return mChildren[i]; }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public void DetachChildren() { foreach (Transform c in mChildren.ToArray()) c.parent = null; }
		/// <summary>
		/// This stub does nothing for an object without a parent. Unity also moves a root object to
		/// the end of the scene's list of root objects.
		/// </summary>
		public void SetAsLastSibling() { if (mParent != null) { mParent.mChildren.Remove(this); mParent.mChildren.Add(this); } }
		/// <summary>
		/// A root object always gives 0 in this stub. Unity returns a root object's index among the
		/// scene's root objects.
		/// </summary>
		public int GetSiblingIndex() { return mParent == null ? 0 : mParent.mChildren.IndexOf(this); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.mParent) if (t == p) return true; return false; }

		/// <summary>Finds a child by name, or a descendant by a path such as "A/B".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				t = t.mChildren.FirstOrDefault(c => !c.mDestroyed && c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return mChildren.ToList().GetEnumerator(); }
	}
}
