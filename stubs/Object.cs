// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform). The engine itself is not to be had here; this keeps the objects of one
// scene in a list so that PlayerLoop can wake and update them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// As in the engine, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The first live component of the type on an active GameObject, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// The host has no scene loads: PlayerLoop.Reset begins a new scene by destroying everything.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				gameObject.components.ForEach(c => c.destroyed = true);
				GameObject.all.Remove(gameObject);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// The first active GameObject with this name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;

		public Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// The parent's position plus localPosition; rotation and scale of the parents are not applied.
		/// </summary>
		public Vector3 position
		{
			get { return (parent == null ? Vector3.zero : parent.position) + localPosition; }
		}

		public Transform FindChild(string name)
		{
			return GameObject.all.Find(g => g.transform.parent == this && g.name == name)?.transform;
		}
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;

		internal bool awoken;

		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now; PlayerLoop resumes it later.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(new PlayerLoop.Routine { owner = this, body = routine });
		}

		/// <summary>
		/// Calls the method of this name once delay seconds of game time have passed.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Pending { owner = this, method = methodName, due = Time.time + time });
		}
	}
}
