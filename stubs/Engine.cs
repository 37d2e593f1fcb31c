// Stand-in for the Unity engine's object model and frame loop (UnityEngine.Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform) plus EngineHost, the host controls that run frames.
// Plain C# written from what the game's scripts call; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string _name = "";
		internal bool destroyed;
		internal bool keepOnLoad;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (IsNull(a) && IsNull(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Returns the bare name in this stub, while Unity's ToString adds the type in brackets
		/// after the name.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0f) { EngineHost.ScheduleDestroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = EngineHost.RootOf(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = EngineHost.Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineHost.CopyFields(map);
			if (copy.activeInHierarchy) EngineHost.Activate(copy);
			return (T)map[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activation here only wakes scripts that have not yet had Awake, and deactivation only
		/// stops coroutines; unlike Unity, no OnEnable or OnDisable is ever called.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) EngineHost.Activate(this);
			if (was && !activeInHierarchy) EngineHost.StopRoutines(this);
		}

		/// <summary>
		/// A tag that is not defined just gives false in this stub, unlike Unity, which raises an
		/// error for an undefined tag.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (r != null && GetComponent(r) == null) AddComponent(r);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			EngineHost.InspectorDefaults(c);
			components.Add(c);
			if (activeInHierarchy) EngineHost.Awaken(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		/// <summary>On this object or its children, active ones only.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity treats a name containing '/' as a path through
			// the hierarchy, which this stub does not.
			return EngineHost.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName) { EngineHost.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { EngineHost.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { EngineHost.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineHost.Send(this, methodName, value, true, options); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so switching it calls no OnEnable or OnDisable as Unity's
		/// enabled property does; a disabled script still gets none of the per-frame calls, as in
		/// Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.script == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return EngineHost.invokes.Any(i => i.script == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new EngineHost.Routine { script = this };
			r.stack.Push(routine);
			EngineHost.routines.Add(r);
			EngineHost.Step(r);
			// The returned Coroutine is not linked to the routine, so yielding it resumes the
			// caller on the next frame, whereas Unity waits until that coroutine has finished.
			return new Coroutine();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (!ReferenceEquals(parentT, null)) parentT.children.Remove(this);
				parentT = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = ReferenceEquals(value, null) ? Vector3.one : value.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
		}
		public Transform root { get { return ReferenceEquals(parentT, null) ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => !c.destroyed && c.name == part);
				if (ReferenceEquals(t, null)) return null;
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return ReferenceEquals(parentT, null) ? local : parentT.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = ReferenceEquals(parentT, null) ? p : parentT.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 position
		{
			get { return ReferenceEquals(parentT, null) ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = ReferenceEquals(parentT, null) ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return ReferenceEquals(parentT, null) ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = ReferenceEquals(parentT, null) ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale
		{
			get { return ReferenceEquals(parentT, null) ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		/// <summary>In the transform's own space.</summary>
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	/// <summary>The host's side of the stand-in: it runs the frames and owns the engine's state.</summary>
	public static class EngineHost
	{
		internal class Invocation { public MonoBehaviour script; public string method; public double due; public float repeat; }
		internal class Routine { public MonoBehaviour script; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double wake; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static double time;
		internal static string pendingLevel;
		internal static int pendingIndex;
		const double Eps = 1e-5;

		/// <summary>Runs frames: Awake/Start, FixedUpdate, physics and triggers, Update, Invokes, coroutines, LateUpdate, OnGUI, destroys, level load.</summary>
		public static void Tick(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				Time.frameCount++;
				time += Time.deltaTime;
				StartPending();
				// Exactly one FixedUpdate and one physics step per frame here, whatever deltaTime
				// is; Unity runs as many fixed steps as fit into the elapsed time, which can be
				// none or several.
				Each("FixedUpdate");
				Physics2D.Step();
				Each("Update");
				RunInvokes();
				RunRoutines();
				Each("LateUpdate");
				// Called once a frame here; Unity calls OnGUI once per GUI event, often several
				// times a frame.
				Each("OnGUI");
				RunDestroys();
				if (pendingLevel != null) LoadPending();
				Input.EndFrame();
				Rewired.ReInput.players.EndFrame();
				UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.EndFrame();
			}
		}

		/// <summary>Runs as many frames as cover the given seconds.</summary>
		public static void Run(float seconds) { Tick((int)Math.Ceiling(seconds / Time.deltaTime - Eps)); }

		/// <summary>Destroys every object and clears time, input, PlayerPrefs and the loaded level.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects) Mark(o);
			objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
			Physics2D.contacts.Clear();
			Physics2D.gravity = new Vector2(0f, -9.81f);
			time = 0; Time.frameCount = 0; pendingLevel = null;
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.Reset(); Rewired.ReInput.players.Reset();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.EndFrame();
			PlayerPrefs.DeleteAll();
			Random.Reset();
			AudioListener.volume = 1f;
			Social.reported.Clear();
			Social.localUser = new LocalUser();
		}

		internal static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToList().SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>();
		}

		static bool Live(MonoBehaviour s) { return !s.destroyed && s.enabled && s.go.activeInHierarchy; }

		static void StartPending()
		{
			List<MonoBehaviour> due;
			while ((due = Scripts().Where(s => s.awoken && !s.started && Live(s)).ToList()).Count > 0)
				foreach (MonoBehaviour s in due)
					if (!s.started && Live(s)) { s.started = true; Call(s, "Start"); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour s in Scripts())
				if (s.started && Live(s)) Call(s, message);
		}

		internal static void Awaken(Component c)
		{
			var s = c as MonoBehaviour;
			if (s == null || s.awoken) return;
			s.awoken = true;
			Call(s, "Awake");
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToList()) if (!c.destroyed && go.activeInHierarchy) Awaken(c);
			foreach (Transform child in go.transform) if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		static readonly Dictionary<string, List<MethodInfo>> methods = new Dictionary<string, List<MethodInfo>>();

		/// <summary>The script's own methods of that name with at most one parameter, the fewest first.</summary>
		static List<MethodInfo> Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			List<MethodInfo> found;
			if (methods.TryGetValue(key, out found)) return found;
			found = new List<MethodInfo>();
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1));
			return methods[key] = found.OrderBy(x => x.GetParameters().Length).ToList();
		}

		/// <summary>Calls a message on a script; returns whether it had the method.</summary>
		internal static bool Call(MonoBehaviour s, string name, object value = null, bool hasValue = false)
		{
			List<MethodInfo> found = Find(s.GetType(), name);
			MethodInfo m = found.FirstOrDefault(x => hasValue && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				?? found.FirstOrDefault(x => hasValue && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsPrimitive && value is IConvertible)
				?? found.FirstOrDefault();
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (hasValue && value != null && !pt.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, pt);
				args[0] = hasValue ? value : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
			}
			Invoke(s, m, args);
			return true;
		}

		static void Invoke(MonoBehaviour s, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(s, args);
				if (r is IEnumerator e) s.StartCoroutine(e);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
			}
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (MonoBehaviour s in go.components.ToList().OfType<MonoBehaviour>())
					if (!s.destroyed) received |= Call(s, name, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void AddInvoke(MonoBehaviour s, string name, float delay, float repeat)
		{
			invokes.Add(new Invocation { script = s, method = name, due = time + delay, repeat = repeat });
		}

		static void RunInvokes()
		{
			Invocation next;
			while ((next = invokes.Where(i => i.due <= time + Eps).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				if (next.repeat > 0) next.due += next.repeat; else invokes.Remove(next);
				if (next.script.destroyed) { invokes.Remove(next); continue; }
				MethodInfo m = Find(next.script.GetType(), next.method).FirstOrDefault(x => x.GetParameters().Length == 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + next.method + " couldn't be called.");
				else Invoke(next.script, m, new object[0]);
			}
		}

		internal static void Step(Routine r)
		{
			r.frame = Time.frameCount;
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; r.stack.Clear(); }
				if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { r.stack.Push(inner); continue; }
				// Anything yielded other than an IEnumerator or WaitForSeconds, such as
				// WaitForEndOfFrame or WaitForFixedUpdate, resumes on the next frame here, while
				// Unity resumes WaitForEndOfFrame within the same frame.
				r.wake = top.Current is WaitForSeconds w ? time + w.seconds : time;
				return;
			}
			routines.Remove(r);
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
				if (r.script.destroyed) routines.Remove(r);
				else if (r.frame < Time.frameCount && r.wake <= time + Eps) Step(r);
		}

		internal static void StopRoutines(GameObject go)
		{
			routines.RemoveAll(r => r.script.go.transform.root == go.transform.root && !r.script.go.activeInHierarchy);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		static void RunDestroys()
		{
			foreach (var d in destroys.Where(d => d.Value <= time + Eps).ToList())
			{
				destroys.Remove(d);
				// Neither a destroyed object nor a destroyed script gets OnDestroy in this stub,
				// unlike Unity; they are only marked destroyed and removed.
				if (d.Key is GameObject go) DestroyNow(go);
				else if (d.Key is Component c && !c.destroyed) { c.destroyed = true; c.go.components.Remove(c); }
			}
		}

		static void Mark(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Mark(child.gameObject);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			Mark(go);
			Transform p = go.transform.parentT;
			if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
			objects.RemoveAll(o => o.destroyed);
			invokes.RemoveAll(i => i.script.destroyed);
			routines.RemoveAll(r => r.script.destroyed);
		}

		/// <summary>
		/// Loading only removes root objects not kept by DontDestroyOnLoad and sets loadedLevelName
		/// and loadedLevel; unlike Unity, no objects of the named level are created, so the host
		/// must build them.
		/// </summary>
		static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToList())
				if (ReferenceEquals(go.transform.parentT, null) && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = level;
			Application.loadedLevel = pendingIndex;
			foreach (MonoBehaviour s in Scripts()) Call(s, "OnLevelWasLoaded", pendingIndex, true);
		}

		internal static GameObject RootOf(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool active = source.active;
			var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag, active = false };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parentT = parent;
			if (!ReferenceEquals(parent, null)) parent.children.Add(copy.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
			copy.active = active;
			return copy;
		}

		/// <summary>Copies the serialized fields of each copied component, references into the copy remapped.</summary>
		internal static void CopyFields(Dictionary<Object, Object> map)
		{
			foreach (var pair in map.ToList())
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				bool script = pair.Key is MonoBehaviour;
				for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						if (!script && f.FieldType.IsClass && f.FieldType != typeof(string) && !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
						// Object references into the copied hierarchy are remapped, but other
						// reference fields of a script, such as a List or an array of plain
						// values, end up shared by original and clone, whereas Unity gives the
						// clone its own serialized copy.
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				if (pair.Value is Behaviour nb) nb.enabled = ((Behaviour)pair.Key).enabled;
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object n)) return n;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}

		internal static void InspectorDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
		}
	}
}
