// Stand-in for the Unity engine's player loop: the host (the example or a test) registers scene
// builders and advances frames; this runs Awake/OnEnable/Start/Update/FixedUpdate, coroutines,
// scene loads, Instantiate's copy rule and box-collider contacts the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Component> awakeQueue = new List<Component>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		/// <summary>Per-frame work of the other stand-ins; each returns false when it is done.</summary>
		internal static readonly List<Func<bool>> tasks = new List<Func<bool>>();
		static int building, fixedSteps;
		static string pendingScene;
		static bool inFrame;

		static int frameCount;
		internal static string activeScene = string.Empty;

		/// <summary>Destroys every object and clears the engine's and the stand-ins' state.</summary>
		public static void Reset(int seed = 0)
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
				Destroy(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); awakeQueue.Clear(); scenes.Clear();
			contacts.Clear(); loads.Clear(); tasks.Clear();
			building = 0; frameCount = 0; fixedSteps = 0; pendingScene = null; inFrame = false; activeScene = string.Empty;
			Time.Reset();
			Random.InitState(seed);
			PlayerPrefs.DeleteAll();
			Input.axes.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			AudioListener.pause = false;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Debug.errors.Clear();
			UnityEngine.Purchasing.StandInStore.Reset();
			AMEvents.Ad.Reset();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Runs a builder as a scene load does: Awake and OnEnable come after it returns.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally
			{
				if (--building == 0)
				{
					List<Component> queued = awakeQueue.ToList();
					awakeQueue.Clear();
					foreach (Component c in queued)
						Activate(c);
				}
			}
		}

		internal static bool LoadScene(string name, bool checkOnly = false)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			if (checkOnly)
				return true;
			// Outside a frame the load happens at once, and inside a frame it waits for the end of
			// Step; Unity's LoadScene instead completes in the next frame.
			if (inFrame)
				pendingScene = name;
			else
				DoLoad(name);
			return true;
		}

		static void DoLoad(string name)
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList())
				Destroy(go);
			contacts.Clear();
			activeScene = name;
			Build(scenes[name]);
		}

		/// <summary>Sends a message to every live script, as the operating system's pause and focus do.</summary>
		public static void Broadcast(string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (IsOn(mb))
					Call(mb, methodName, value);
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				Step();
		}

		/// <summary>Runs frames until the given game time has passed (with time stopped, that many real frames).</summary>
		public static void RunSeconds(float seconds)
		{
			RunFrames(Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime)));
		}

		/// <summary>One frame of the fixed step: fixed updates and physics, starts, updates, coroutines, scene loads.</summary>
		public static void Step()
		{
			inFrame = true;
			frameCount++;
			Time.Advance();
			RunStarts();
			// Each frame with time running runs exactly one fixed step, so FixedUpdate and physics
			// are tied one-to-one to frames; Unity instead runs FixedUpdate zero or more times a
			// frame, depending on how much time has passed.
			if (Time.timeScale > 0)
			{
				fixedSteps++;
				foreach (MonoBehaviour mb in behaviours.ToList())
					if (mb.started && IsOn(mb))
						Call(mb, "FixedUpdate", null);
				Physics();
				Resume(co => co.waitFor is WaitForFixedUpdate && co.frame < fixedSteps);
			}
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && IsOn(mb))
					Call(mb, "Update", null);
			Resume(co => co.frame < frameCount && (co.waitFor is WaitForSeconds ? co.resumeAt <= Time.time + 1e-4f : !(co.waitFor is WaitForFixedUpdate)));
			foreach (Func<bool> task in tasks.ToList())
				if (!task())
					tasks.Remove(task);
			foreach (AsyncOperation op in loads.ToList())
			{
				// Progress rises by a fixed 0.1 each frame, whatever the scene holds, and waits at
				// 0.9 until activation is allowed; Unity's progress follows the real loading work.
				op.progress = Math.Min(0.9f, op.progress + 0.1f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					loads.Remove(op);
					op.isDone = true;
					op.progress = 1f;
					pendingScene = op.sceneName;
				}
			}
			inFrame = false;
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				DoLoad(name);
			}
		}

		static void RunStarts()
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToList())
					if (!mb.started && IsOn(mb))
					{
						any = mb.started = true;
						if (Call(mb, "Start", null) is IEnumerator routine)
							StartCoroutine(mb, routine);
					}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			if (Advance(co))
				coroutines.Add(co);
			return co;
		}

		static bool Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				return false;
			}
			co.waitFor = co.routine.Current;
			co.frame = co.waitFor is WaitForFixedUpdate ? fixedSteps : frameCount;
			if (co.waitFor is WaitForSeconds wait)
				co.resumeAt = Time.time + wait.seconds;
			return true;
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.stopped || co.owner.destroyed)
					coroutines.Remove(co);
				else if (due(co) && !Advance(co))
					coroutines.Remove(co);
			}
		}

		/// <summary>
		/// Bodies only drift by their velocity and drag: gravity is never added and overlaps never
		/// push bodies apart, unlike Unity, which applies gravity to rigidbodies that use it and
		/// resolves collisions. Only the first frame of an overlap sends a message, whereas Unity
		/// also sends Stay and Exit messages.
		/// </summary>
		static void Physics()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in objects.ToList())
				foreach (Rigidbody rb in go.components.OfType<Rigidbody>())
					if (!rb.isKinematic && go.activeInHierarchy)
					{
						rb.position += rb.velocity * dt;
						rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
					}
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!a.destroyed && !b.destroyed)
						Contact(a, ra, b, trigger);
					if (!a.destroyed && !b.destroyed)
						Contact(b, rb, a, trigger);
				}
			contacts = now;
		}

		/// <summary>A contact goes to the collider's object and, as for a compound collider, to its body's object.</summary>
		static void Contact(Collider self, Rigidbody body, Collider other, bool trigger)
		{
			string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
			object value = trigger ? (object)other : new Collision(other);
			self.SendMessage(message, value);
			if (body != null && body.gameObject != self.gameObject && !self.destroyed && !other.destroyed)
				body.SendMessage(message, value);
		}

		internal static bool IsOn(MonoBehaviour mb)
		{
			return mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go)
		{
			return go.transform.Hierarchy().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static List<MonoBehaviour> Live(GameObject go) { return Scripts(go).Where(IsOn).ToList(); }

		internal static void ActivationChanged(List<MonoBehaviour> before, GameObject go)
		{
			if (go.asset)
				return;
			foreach (MonoBehaviour mb in Scripts(go))
			{
				bool active = mb.gameObject.activeInHierarchy;
				if (!active)
					foreach (Coroutine co in coroutines.Where(c => c.owner == mb))
						co.stopped = true;
				if (mb.destroyed || (!mb.awoken && building > 0))
					continue;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake", null);
				}
				bool on = IsOn(mb), was = before.Contains(mb);
				if (on && !was)
					Call(mb, "OnEnable", null);
				else if (!on && was)
					Call(mb, "OnDisable", null);
			}
		}

		internal static void Added(Component c)
		{
			if (c.gameObject.asset)
				return;
			if (c is MonoBehaviour mb)
				behaviours.Add(mb);
			if (building > 0)
				awakeQueue.Add(c);
			else
				Activate(c);
		}

		static void Activate(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed || mb.gameObject.asset || !mb.gameObject.activeInHierarchy)
				return;
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (IsOn(mb))
				Call(mb, "OnEnable", null);
		}

		/// <summary>Turns a hierarchy into an asset (a prefab): not in the scene, never awoken.</summary>
		public static void MakeAsset(GameObject go)
		{
			foreach (Transform t in go.transform.Hierarchy())
			{
				t.gameObject.asset = true;
				objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components)
				{
					awakeQueue.Remove(c);
					if (c is MonoBehaviour mb)
						behaviours.Remove(mb);
				}
			}
		}

		/// <summary>
		/// The object is gone as soon as this returns, and only OnDisable runs; Unity instead
		/// defers destruction to the end of the current frame and also calls OnDestroy.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			GameObject go = obj as GameObject;
			List<MonoBehaviour> live = go != null ? Live(go) : Live(((Component)obj).gameObject).Where(m => m == obj).ToList();
			foreach (MonoBehaviour mb in live)
				Call(mb, "OnDisable", null);
			List<Component> gone = go != null ? go.transform.Hierarchy().SelectMany(t => t.gameObject.components).ToList() : new List<Component> { (Component)obj };
			foreach (Component c in gone)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour mb)
					behaviours.Remove(mb);
				if (c is Transform t)
				{
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
			}
			if (go != null && go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyHierarchy(source, null, map, pairs);
				foreach ((Component from, Component to) in pairs)
					for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))
								&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
								f.SetValue(to, Remap(f.GetValue(from), map));
				copy.name = source.name + "(Clone)";
				if (position.HasValue)
				{
					copy.transform.localPosition = position.Value;
					copy.transform.localRotation = rotation.Value;
				}
			});
			return map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.activeSelf };
			copy.transform.parent = parent;
			map[source] = copy;
			map[source.transform] = copy.transform;
			pairs.Add((source.transform, copy.transform));
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
				pairs.Add((c, clone));
				Added(clone);
			}
			foreach (Transform child in source.transform.children.ToList())
				CopyHierarchy(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				var clone = (Array)array.Clone();
				for (int i = 0; i < clone.Length; i++)
					clone.SetValue(Remap(clone.GetValue(i), map), i);
				return clone;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var clone = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					clone.Add(Remap(item, map));
				return clone;
			}
			return value;
		}

		/// <summary>Calls a method by name whatever its access, on the script's class or a base class.</summary>
		internal static object Call(Component target, string methodName, object value)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, methodName), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1 && !m.IsAbstract);
				methods[(type, methodName)] = method;
			}
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
				return null;
			}
		}
	}
}
