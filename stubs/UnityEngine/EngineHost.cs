// Stand-in for the engine's player loop (not the engine): the host's part. It builds scenes through
// builders that the host registers, runs frames at a fixed frame time (no sleeping, the same result
// every run), delivers input and contacts as messages, and keeps the state that a run reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FixedStep = 0.02f;
		const double Epsilon = 1e-6;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; }
		class Scheduled { public MonoBehaviour owner; public string method; public double due; public float rate; }

		internal static List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Scheduled> invokes = new List<Scheduled>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		internal static double time;
		internal static float deltaTime;
		static double fixedTime;
		static int frame;
		static string pendingScene;
		internal static AsyncOperation loading;
		static GameObject mouseTarget;

		/// <summary>The name of the active scene.</summary>
		public static string SceneName { get; private set; }
		/// <summary>Set by Application.Quit; no frame runs after it.</summary>
		public static bool Quitted { get; internal set; }

		/// <summary>An empty scene at time 0, with no builders, saved data or input.</summary>
		public static void Reset()
		{
			scene = new List<GameObject>();
			builders.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			held.Clear();
			released.Clear();
			time = fixedTime = deltaTime = 0;
			frame = 0;
			pendingScene = SceneName = null;
			loading = null;
			mouseTarget = null;
			Quitted = false;
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.Reset();
			QualitySettings.Reset();
			Screen.Reset();
		}

		public static void RegisterScene(string name, Action build) => builders[name] = build;

		/// <summary>Switches to a registered scene at once: the host's way to open the first one.</summary>
		public static void Open(string name) => Switch(name);

		/// <summary>An object outside the scene: it gets no messages and Find does not see it.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		/// <summary>Runs frames of frameTime seconds for a span of game time, or until Application.Quit.</summary>
		public static void Run(float seconds, float frameTime = FixedStep)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0 && !Quitted; n--) Frame(frameTime);
		}

		/// <summary>
		/// Delivers OnTriggerEnter, OnTriggerStay or OnTriggerExit to every behaviour of target, with
		/// other's Collider. Nothing is delivered when either lacks an enabled collider or is inactive.
		/// </summary>
		public static void Contact(GameObject target, string message, GameObject other)
		{
			if (Touchable(target) && Touchable(other)) SendMessage(target, message, other.GetComponent<Collider>());
		}

		static bool Touchable(GameObject g) => g && g.activeSelf && g.GetComponent<Collider>() is Collider c && c.enabled;

		/// <summary>OnMouseDown now, then OnMouseDrag in each frame until ReleaseMouse.</summary>
		public static void PressMouse(GameObject target)
		{
			mouseTarget = target;
			SendMessage(target, "OnMouseDown");
		}

		public static void ReleaseMouse()
		{
			GameObject target = mouseTarget;
			mouseTarget = null;
			if (target) SendMessage(target, "OnMouseUp");
		}

		public static void HoldKey(KeyCode key) => held.Add(key);

		/// <summary>Input.GetKeyUp answers true for the key during the next frame.</summary>
		public static void ReleaseKey(KeyCode key)
		{
			held.Remove(key);
			released.Add(key);
		}

		internal static bool MouseHeld => mouseTarget;

		static void Frame(float frameTime)
		{
			frame++;
			time += frameTime;
			deltaTime = frameTime;
			foreach (var b in Behaviours().Where(b => !b.started && b.enabled))
			{
				b.started = true;
				Call(b, "Start");
			}
			deltaTime = FixedStep;
			while (fixedTime + FixedStep <= time + Epsilon)
			{
				fixedTime += FixedStep;
				foreach (var b in Behaviours().Where(b => b.started && b.enabled)) Call(b, "FixedUpdate");
				foreach (var g in scene.Where(g => g.activeSelf).ToList())
				{
					if (g.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic) g.transform.position += body.velocity * FixedStep;
				}
			}
			deltaTime = frameTime;
			if (mouseTarget) SendMessage(mouseTarget, "OnMouseDrag");
			foreach (var b in Behaviours().Where(b => b.started && b.enabled)) Call(b, "Update");
			RunRoutines();
			RunInvokes();
			if (loading != null) LoadOverFrames();
			foreach (var d in destroys.Where(d => d.due <= time + Epsilon).ToList())
			{
				destroys.Remove(d);
				Remove(d.target);
			}
			released.Clear();
			if (pendingScene != null) Switch(pendingScene);
		}

		static List<MonoBehaviour> Behaviours() =>
			scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static void RunRoutines()
		{
			foreach (var r in routines.ToList())
			{
				if (!routines.Contains(r)) continue;
				if (!r.owner || !r.owner.gameObject.activeSelf) routines.Remove(r);
				else if (frame > r.frame && time + Epsilon >= r.due) Step(r);
			}
		}

		static void RunInvokes()
		{
			foreach (var s in invokes.ToList())
			{
				if (!invokes.Contains(s) || time + Epsilon < s.due) continue;
				if (s.rate > 0) s.due += s.rate;
				else invokes.Remove(s);
				Call(s.owner, s.method);
			}
		}

		/// <summary>Progress rises over frames and stops at 0.9 until allowSceneActivation is true.</summary>
		static void LoadOverFrames()
		{
			loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			if (loading.allowSceneActivation && loading.progress >= 0.9f)
			{
				loading.progress = 1;
				pendingScene = loading.sceneName;
				loading = null;
			}
		}

		internal static void LoadScene(string name) => pendingScene = name;

		static void Switch(string name)
		{
			pendingScene = null;
			if (!builders.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' is not registered.");
				return;
			}
			foreach (var g in scene.ToList()) Remove(g);
			mouseTarget = null;
			loading = null;
			SceneName = name;
			build();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.due = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			if (!routines.Contains(r)) routines.Add(r);
		}

		internal static void StopCoroutines(GameObject g) => routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, g));

		internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate) =>
			invokes.Add(new Scheduled { owner = owner, method = method, due = time + delay, rate = rate });

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(s => ReferenceEquals(s.owner, owner) && (method == null || s.method == method));

		internal static void ScheduleDestroy(Object target, float delay) => destroys.Add((target, time + delay));

		static void Remove(Object target)
		{
			target.destroyed = true;
			if (target is GameObject g)
			{
				g.transform.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
				scene.Remove(g);
				routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, g));
				invokes.RemoveAll(s => ReferenceEquals(s.owner.gameObject, g));
			}
			else if (target is Component c) c.gameObject.components.Remove(c);
		}

		/// <summary>
		/// A copy of each component: public fields are copied (those that point at the original
		/// or its components point at the copy's), the rest start as a new component's.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			var map = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
			foreach (var c in original.components)
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (var c in original.components)
			{
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => !f.IsInitOnly))
					{
						object value = f.GetValue(c);
						f.SetValue(map[c], value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
					}
				}
			}
			return copy;
		}

		/// <summary>The engine's SendMessage: the method of that name on every behaviour of target.</summary>
		static void SendMessage(GameObject target, string message, object argument = null)
		{
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, message, argument);
		}

		static void Call(MonoBehaviour b, string message, object argument = null)
		{
			MethodInfo m = Method(b, message, argument == null ? 0 : 1);
			try
			{
				m?.Invoke(b, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Looked up once per script type, since every frame asks again.</summary>
		internal static MethodInfo Method(MonoBehaviour b, string name, int parameters)
		{
			var key = (b.GetType(), name, parameters);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				methods[key] = m = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
			}
			return m;
		}
	}
}
