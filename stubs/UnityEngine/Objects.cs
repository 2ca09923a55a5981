// Stand-in for the engine's objects and components (not the engine): objects of the active scene,
// their components, Transform and the messages a behaviour can ask for (coroutines, Invoke,
// Destroy, Instantiate). The frame loop that runs them is EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object counts as null, as in the engine.</summary>
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>At the end of the frame, or t seconds of game time later.</summary>
		public static void Destroy(Object obj, float t = 0) => EngineHost.ScheduleDestroy(obj, t);

		/// <summary>A copy in the active scene named original's name + "(Clone)".</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)(Object)EngineHost.Clone(original as GameObject, position, rotation);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		bool active = true;

		/// <summary>Joins the active scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			if (inScene) EngineHost.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;

		/// <summary>Deactivating ends the coroutines of the object's behaviours.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (!value) EngineHost.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (components.All(c => !need.type.IsInstanceOfType(c)))
				{
					AddComponent(need.type == typeof(Collider) ? typeof(BoxCollider) : need.type);
				}
			}
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>An active object of the active scene with that name, else null.</summary>
		public static GameObject Find(string name) => EngineHost.scene.FirstOrDefault(g => g.active && g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class Transform : Component
	{
		Vector3 offset;
		Transform parentTransform;

		/// <summary>Under a parent, the parent's position plus the child's own offset.</summary>
		public Vector3 position
		{
			get => parentTransform is null ? offset : parentTransform.position + offset;
			set => offset = parentTransform is null ? value : value - parentTransform.position;
		}

		/// <summary>Setting it keeps the child where it stands; from then on it moves with its parent.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 where = position;
				parentTransform = value;
				position = where;
			}
		}

		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)EngineHost.Method(this, methodName, 0).Invoke(this, null));
		public void Invoke(string methodName, float time) => EngineHost.Schedule(this, methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.Schedule(this, methodName, time, repeatRate);
		public void CancelInvoke() => EngineHost.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => EngineHost.CancelInvoke(this, methodName);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public abstract class PropertyAttribute : Attribute { }
}
