// Stands in for the Unity engine (not Unity's code): the player loop, level loading and a plain
// physics step. Not a Unity API: the host program (example/) builds each level through BuildLevel,
// runs frames with RunFrame, and sets input through Input.SetTouches and Screen.SetResolution.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60;
		/// <summary>Builds the objects of the level with this index, as its scene would hold them.</summary>
		public static Action<int> BuildLevel;
		/// <summary>Called at the end of a level, before its objects are destroyed.</summary>
		public static Action LevelEnding;
		public static int PendingLevel { get; internal set; } = -1;

		internal static readonly List<GameObject> Level = new List<GameObject>();
		internal static bool Building;
		static int frame;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public int frame; }

		internal static void Register(GameObject go) { go.inLevel = true; Level.Add(go); }

		/// <summary>Takes a tree the host built out of the level: a prefab, which gets no messages and
		/// which Find doesn't see, for Instantiate to copy.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (GameObject go in Tree(root)) { go.inLevel = false; Level.Remove(go); }
			return root;
		}

		static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			foreach (Transform child in root.transform.children) all.AddRange(Tree(child.gameObject));
			return all;
		}

		/// <summary>Destroys every object, kept ones too: a new start of the game.</summary>
		public static void Clear()
		{
			foreach (GameObject go in Level.ToArray()) DestroyTree(go);
			routines.Clear();
			touching.Clear();
			PendingLevel = -1;
			Application.loadedLevel = -1;
			Time.timeScale = 1;
			Input.SetTouches();
		}

		/// <summary>Ends the current level (its objects go, but those kept by DontDestroyOnLoad),
		/// builds the new one and sends Awake to its objects.</summary>
		public static void LoadLevel(int index)
		{
			if (Application.loadedLevel >= 0 && LevelEnding != null) LevelEnding();
			foreach (GameObject go in Level.ToArray()) if (!go.transform.root.gameObject.kept) DestroyTree(go);
			touching.Clear();
			Application.loadedLevel = index;
			Building = true;
			try { BuildLevel(index); }
			finally { Building = false; }
			foreach (GameObject go in Level.ToArray()) AwakeTree(go);
		}

		public static void RunFrame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && Live(b)) { b.started = true; Send(b, "Start"); }
			Call("FixedUpdate");
			Physics();
			Call("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.IsDestroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame > r.frame && Time.time >= r.resumeAt && !Advance(r)) routines.Remove(r);
			}
			Call("LateUpdate");
			Call("OnGUI");
			if (PendingLevel >= 0)
			{
				int level = PendingLevel;
				PendingLevel = -1;
				LoadLevel(level);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in Level.ToArray()) all.AddRange(go.GetComponents<MonoBehaviour>());
			return all;
		}

		static bool Live(MonoBehaviour b) { return !b.IsDestroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Send(b, message);
		}

		/// <summary>Calls the message by name on its most derived declaration, private ones included.</summary>
		static void Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo method;
			if (!messages.TryGetValue((target.GetType(), message), out method))
			{
				for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(target.GetType(), message)] = method;
			}
			if (method != null) method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		/// <summary>Awake for the not yet awoken behaviours of an active object in the level and its active children.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (Building || !go.inLevel || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		internal static void DestroyTree(GameObject go)
		{
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in Tree(go)) { g.destroyed = true; Level.Remove(g); }
		}

		/// <summary>Moves rigidbodies by their velocity, then sends OnTriggerEnter to the behaviours of
		/// both objects, disabled ones too, when a box collider first overlaps an enabled trigger.</summary>
		static void Physics()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Level.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic) go.transform.position += body.velocity * Time.deltaTime;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>()) if (box.enabled) boxes.Add(box);
			}
			foreach (BoxCollider a in boxes)
				foreach (BoxCollider b in boxes)
				{
					if (a.isTrigger || !b.isTrigger || a.gameObject == b.gameObject || a.IsDestroyed || b.IsDestroyed) continue;
					if (!Overlap(a, b)) touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						SendTrigger(a.gameObject, b);
						SendTrigger(b.gameObject, a);
					}
				}
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = (a.transform.position + a.center) - (b.transform.position + b.center);
			return Math.Abs(d.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(d.y) <= (a.size.y + b.size.y) / 2 && Math.Abs(d.z) <= (a.size.z + b.size.z) / 2;
		}

		static void SendTrigger(GameObject go, Collider other)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) if (!b.IsDestroyed) Send(b, "OnTriggerEnter", other);
		}

		/// <summary>Copies a tree with its components; references inside it point at the copy's own objects.</summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<object, object> pair in map) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
			go.transform.parent = parent;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(target, CopyValue(f.GetValue(source), map));
		}

		/// <summary>Scene references are remapped, arrays and [Serializable] objects of the game copied by value.</summary>
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null) return null;
			if (map.TryGetValue(value, out mapped)) return mapped;
			Type type = value.GetType();
			if (value is Array)
			{
				Array source = (Array)value, copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), map), i);
				return copy;
			}
			if (value is Object || type.IsValueType || type.Assembly == typeof(object).Assembly || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
			object nested = Activator.CreateInstance(type, true);
			CopyFields(value, nested, map);
			return nested;
		}
	}
}
