// Stand-in for the Unity engine (UnityEngine): the headless frame loop and the engine's static
// services (Time, Application, Input, Screen, Debug, Handheld, Physics). It runs the scripts as
// Unity would: Awake/OnEnable, Start, FixedUpdate with trigger checks, Update, coroutines,
// LateUpdate, deferred Destroy and level loads at the end of the frame. `Engine` is the host's side
// of it: the host builds scenes into it and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Libraries")]
[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; internal set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class AsyncOperation
	{
		internal bool done;
		public bool isDone { get { return done; } }
		/// <summary>
		/// Stays 0 until the load ends at a frame's end, then jumps to 1, whereas Unity's progress
		/// rises during the load.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = 30;
		public static ThreadPriority backgroundLoadingPriority { get; set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get; internal set; } = ".";
		internal static readonly List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name) { Engine.pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, null)); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}
		/// <summary>
		/// Records and prints the link and opens nothing, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("Application.OpenURL " + url); }
	}

	public static class Input
	{
		public static Vector3 acceleration { get; internal set; } = new Vector3(0, 0, -1);
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 unless the host sets them, whereas Unity reports the real screen
		/// size.
		/// </summary>
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public static class Handheld
	{
		internal static int vibrations;
		public static void Vibrate() { vibrations++; Debug.Log("Handheld.Vibrate"); }
	}

	public static class Debug
	{
		/// <summary>
		/// Always false, whereas Unity gives true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Engine.Write("", message); }
		public static void LogWarning(object message) { Engine.Write("warning: ", message); }
		public static void LogError(object message) { Engine.errors.Add(Convert.ToString(message)); Engine.Write("error: ", message); }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			bool hit = false;
			foreach (Collider c in Engine.LiveColliders())
			{
				float t;
				if (!Engine.RayHits(c, origin, d, out t) || t > best) continue;
				best = t;
				hit = true;
				hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
			}
			return hit;
		}
	}

	internal static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<long> overlaps = new HashSet<long>();
		static readonly Dictionary<Collider, long> colliderIds = new Dictionary<Collider, long>();
		internal static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static readonly List<string> errors = new List<string>();
		static float fixedAccumulator;
		static bool building;
		static List<GameObject> built;

		/// <summary>Builds a named scene's objects; set by the host.</summary>
		internal static Action<string> SceneBuilder;
		/// <summary>Called once the old scene's objects are gone and before the next is built.</summary>
		internal static event Action SceneUnloaded;
		internal static Action<string> Output = Console.WriteLine;

		internal static void Write(string prefix, object message) { Output(prefix + Convert.ToString(message)); }

		/// <summary>Clears everything: a fresh start of the player.</summary>
		internal static void Reset()
		{
			foreach (GameObject go in scene) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			scene.Clear(); coroutines.Clear(); destroyQueue.Clear(); overlaps.Clear(); colliderIds.Clear();
			pendingLoads.Clear(); errors.Clear(); Input.buttons.Clear(); Application.openedURLs.Clear();
			Handheld.vibrations = 0; fixedAccumulator = 0;
			if (SceneUnloaded != null) SceneUnloaded();
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.realtimeSinceStartup = 0; Time.levelLoadTime = 0;
			Input.acceleration = new Vector3(0, 0, -1);
			Application.loadedLevelName = "";
		}

		internal static List<GameObject> SceneObjects() { return new List<GameObject>(scene); }

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
			if (building) built.Add(go);
		}

		/// <summary>Host side: builds objects as a scene file would (fields set, then Awake on all).</summary>
		internal static void Build(Action build)
		{
			bool outer = building;
			List<GameObject> previous = built;
			building = true;
			built = new List<GameObject>();
			try { build(); }
			finally { building = outer; }
			List<GameObject> mine = built;
			built = previous;
			if (building) { built.AddRange(mine); return; }
			List<MonoBehaviour> waking = new List<MonoBehaviour>();
			foreach (GameObject go in mine)
				if (go.inScene && go.isActive) foreach (Component c in go.components) if (c is MonoBehaviour m) waking.Add(m);
			int order;
			foreach (MonoBehaviour m in waking.OrderBy(m => executionOrder.TryGetValue(m.GetType(), out order) ? order : 0).ToList())
				if (!m.awoken && !m.destroyed && m.gameObject.isActive && m.gameObject.inScene) Wake(m);
		}

		/// <summary>Host side: the project's Script Execution Order; lower wakes first, default 0.</summary>
		internal static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();

		/// <summary>Host side: takes an object and its children out of the scene, as a prefab asset.</summary>
		internal static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			go.inScene = false;
			scene.Remove(go);
			foreach (Transform child in go.transform.Children()) MakePrefab(child.gameObject);
			return go;
		}

		internal static void ComponentAdded(Component c)
		{
			GameObject go = c.gameObject;
			if (go.inScene && !building && go.isActive && c is MonoBehaviour m) Wake(m);
		}

		static void Awaken(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m && !m.awoken && !go.destroyed) Wake(m);
		}

		static void Wake(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake", null, false);
			if (m.enabled && m.gameObject.isActive && !m.destroyed && !m.live) { m.live = true; Call(m, "OnEnable", null, false); }
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (building) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour m) || m.destroyed) continue;
				if (active)
				{
					if (!m.awoken) Wake(m);
					else if (m.enabled && !m.live) { m.live = true; Call(m, "OnEnable", null, false); }
				}
				else if (m.live) { m.live = false; Call(m, "OnDisable", null, false); }
			}
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			if (!(b is MonoBehaviour m) || !m.awoken || !m.gameObject.isActive || !m.gameObject.inScene || m.destroyed) return;
			if (enabled && !m.live) { m.live = true; Call(m, "OnEnable", null, false); }
			else if (!enabled && m.live) { m.live = false; Call(m, "OnDisable", null, false); }
		}

		// ---- messages ----

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + "/" + name + "/" + withArg;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
					int n = mi.GetParameters().Length;
					if (withArg && n == 1) { found = mi; break; }
					if (n == 0 && found == null) found = mi;
				}
			}
			methods[key] = found;
			return found;
		}

		internal static bool Call(Component c, string name, object arg, bool withArg)
		{
			MethodInfo mi = Find(c.GetType(), name, withArg);
			if (mi == null) return false;
			object[] args = mi.GetParameters().Length == 1 ? new object[] { arg } : null;
			try
			{
				object result = mi.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour m) StartCoroutine(m, routine);
			}
			catch (TargetInvocationException e) { Report(c, name, e.InnerException); }
			catch (ArgumentException e) { Report(c, name, e); }
			return true;
		}

		internal static void Report(Component c, string name, Exception e)
		{
			Debug.LogError(e.GetType().Name + " in " + c.GetType().Name + "." + name + " on " + c.gameObject.name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void SendMessage(GameObject go, string name, object arg, bool withArg)
		{
			if (!go) return;
			// Components without the method are skipped, and nothing is logged when no component
			// has it. Unity's SendMessage by default logs an error when there is no receiver.
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Call(c, name, arg, withArg);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Step(co)) coroutines.Add(co);
			return co;
		}

		static bool Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e) { Report(co.owner, "coroutine", e); return false; }
			object current = co.routine.Current;
			// Any yielded value other than WaitForSeconds or an AsyncOperation resumes after the
			// next Update here. A yielded Coroutine therefore does not wait for that routine to
			// end, as it does in Unity.
			co.waitingOn = current is WaitForSeconds w ? (object)(Time.time + w.seconds) : current;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.owner || !co.owner.gameObject.isActive || !co.owner.gameObject.inScene) { coroutines.Remove(co); continue; }
				if (co.waitingOn is float until && Time.time < until) continue;
				if (co.waitingOn is AsyncOperation op && !op.isDone) continue;
				if (!Step(co)) coroutines.Remove(co);
			}
		}

		// ---- frames ----

		static IEnumerable<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				if (go.isActive && !go.destroyed)
					foreach (Component c in go.components) if (c is MonoBehaviour m && m.live && !m.destroyed) list.Add(m);
			return list;
		}

		static void StartPass()
		{
			foreach (MonoBehaviour m in Live())
				if (!m.started && m.live) { m.started = true; Call(m, "Start", null, false); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour m in Live()) if (m.started && m.live && !m.destroyed) Call(m, message, null, false);
		}

		/// <summary>Runs one frame of `dt` real seconds.</summary>
		internal static void Frame(float dt)
		{
			Time.realtimeSinceStartup += dt;
			// Unity caps a frame's delta at maximumDeltaTime. No cap is kept here, so a long dt
			// runs every fixed step it covers.
			float scaled = dt * Time.timeScale;
			float frameStart = Time.time;
			StartPass();
			fixedAccumulator += scaled;
			float fixedTime = frameStart;
			while (fixedAccumulator >= Time.fixedDeltaTime)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				fixedTime += Time.fixedDeltaTime;
				Time.time = fixedTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				StepPhysics();
			}
			Time.time = frameStart + scaled;
			Time.deltaTime = scaled;
			StartPass();
			Each("Update");
			RunCoroutines();
			Each("LateUpdate");
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			while (pendingLoads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				if (load.Value == null)
				{
					foreach (GameObject go in scene.ToArray()) if (!go.transform.root.gameObject.keepOnLoad && go.transform.parent == null) DestroyNow(go);
					destroyQueue.RemoveAll(d => !d.Key);
					if (SceneUnloaded != null) SceneUnloaded();
					Application.loadedLevelName = load.Key;
					Time.levelLoadTime = Time.time;
				}
				Write("", "[scene] " + (load.Value == null ? "LoadLevel " : "LoadLevelAdditive ") + load.Key);
				Build(() => SceneBuilder(load.Key));
				if (load.Value != null) load.Value.done = true;
			}
		}

		// ---- create and destroy ----

		internal static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.Children()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				go.destroyed = true;
				scene.Remove(go);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour m)
			{
				if (m.live) { m.live = false; Call(m, "OnDisable", null, false); }
				if (m.awoken) Call(m, "OnDestroy", null, false);
			}
			c.destroyed = true;
		}

		internal static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root even when given a child, whereas Unity only keeps root objects and
			// warns for others.
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneObjects(source, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			List<GameObject> made = new List<GameObject>();
			foreach (object o in map.Values) if (o is GameObject g) { Register(g); made.Add(g); }
			foreach (object o in map.Values) if (o is ParticleEmitter p && p.autodestruct > 0) Destroy(p.gameObject, p.autodestruct);
			if (!building) foreach (GameObject g in made) if (g.isActive && !g.destroyed) Awaken(g);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneObjects(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, false) { tag = source.tag, isActive = source.isActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			Transform t = copy.transform, s = source.transform;
			t.localPos = s.localPos; t.localRot = s.localRot; t.scale = s.scale;
			foreach (Transform child in s.children) CloneObjects(child.gameObject, map).transform.AttachLocal(t);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type type = from.GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				bool engineLevel = type.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (type == typeof(MonoBehaviour) || type == typeof(Transform)) continue;
					// Script fields are copied when public and not NonSerialized, whatever their
					// type. Unity also copies private SerializeField fields and skips types it
					// cannot serialize, such as Dictionary.
					if (!engineLevel && !engineType && (!f.IsPublic || f.IsNotSerialized)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Material mat) return mat.Copy();
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// ---- physics ----

		internal static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in scene)
				if (go.isActive && !go.destroyed)
					foreach (Component c in go.components) if (c is Collider col && col.enabled && col.physics && !col.destroyed) list.Add(col);
			return list;
		}

		static long Id(Collider c)
		{
			long id;
			if (!colliderIds.TryGetValue(c, out id)) colliderIds[c] = id = colliderIds.Count + 1;
			return id;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
				return Vector3.Distance(sa.WorldCenter(), sb.WorldCenter()) <= sa.WorldRadius() + sb.WorldRadius();
			if (b is SphereCollider) { Collider t = a; a = b; b = t; }
			Bounds bb = b.WorldBounds();
			if (a is SphereCollider s)
			{
				Vector3 c = s.WorldCenter(), min = bb.min, max = bb.max;
				Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
				return Vector3.Distance(p, c) <= s.WorldRadius();
			}
			Bounds ab = a.WorldBounds();
			return ab.min.x <= bb.max.x && ab.max.x >= bb.min.x && ab.min.y <= bb.max.y && ab.max.y >= bb.min.y
				&& ab.min.z <= bb.max.z && ab.max.z >= bb.min.z;
		}

		static void StepPhysics()
		{
			foreach (GameObject go in scene.ToArray())
			{
				Rigidbody body = go.isActive ? go.GetComponent<Rigidbody>() : null;
				if (body == null) continue;
				if (body.useGravity) body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
				// Bodies only fall or drift. No collision response is made, so solid colliders
				// pass through each other, unlike Unity.
				if (body.useGravity || body.velocity != Vector3.zero) go.transform.position = go.transform.position + body.velocity * Time.fixedDeltaTime;
			}
			List<Collider> all = LiveColliders();
			HashSet<long> now = new HashSet<long>();
			List<Action> calls = new List<Action>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// No Rigidbody is needed here for trigger messages, whereas Unity sends them
					// only when one of the pair has one.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.transform.root == b.transform.root || !Overlap(a, b)) continue;
					long ia = Id(a), ib = Id(b);
					long key = Math.Min(ia, ib) * 1000000L + Math.Max(ia, ib);
					now.Add(key);
					string message = overlaps.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
					calls.Add(() => { SendMessage(a.gameObject, message, b, true); SendMessage(b.gameObject, message, a, true); });
				}
			// Pairs that stop overlapping are dropped with no OnTriggerExit, which Unity would
			// send.
			overlaps.Clear();
			overlaps.UnionWith(now);
			foreach (Action call in calls) call();
		}

		internal static bool RayHits(Collider c, Vector3 o, Vector3 d, out float t)
		{
			t = 0;
			if (c is SphereCollider s)
			{
				Vector3 oc = o - s.WorldCenter();
				float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - s.WorldRadius() * s.WorldRadius();
				float disc = b * b - cc;
				// As in Unity, a collider that holds the ray's start is not hit.
				if (disc < 0 || cc <= 0) return false;
				t = -b - (float)Math.Sqrt(disc);
				return t >= 0;
			}
			Bounds bb = c.WorldBounds();
			float near = 0, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { bb.min.x, bb.min.y, bb.min.z }, maxs = { bb.max.x, bb.max.y, bb.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f) { if (os[i] < mins[i] || os[i] > maxs[i]) return false; continue; }
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			t = near;
			// Boxes are tested unrotated, so a turned box can be hit where Unity would miss it,
			// and the reverse.
			return near > 0;
		}
	}
}
