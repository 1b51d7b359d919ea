// Stand-in for the Unity engine: objects, components and the life cycle that the engine runs on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				Component found = gameObject.GetComponent(type);
				if (found != null && gameObject.activeInHierarchy)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Only a GameObject works here; Unity also accepts a component and keeps its whole
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		public string tag;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			this.components.Add(new Transform());
			this.components[0].gameObject = this;
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)this.components[0]; } }
		public Renderer renderer { get { return this.GetComponent<Renderer>(); } }
		public bool activeSelf { get { return this.active; } }

		public bool activeInHierarchy
		{
			get { return this.active && !this.destroyed && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = this.activeInHierarchy;
			this.active = value;
			if (was != this.activeInHierarchy)
				this.Activate(!was);
		}

		// Awake once, then OnEnable, or OnDisable, for this object and its active children.
		internal void Activate(bool on)
		{
			foreach (Component component in this.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null)
					behaviour.Activate(on);
			}
			foreach (Transform child in this.transform.children.ToArray())
			{
				if (child.gameObject.active)
					child.gameObject.Activate(on);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (this.GetComponent(required.type) == null)
					this.AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			this.components.Add(component);
			if (component is MonoBehaviour && this.activeInHierarchy)
				((MonoBehaviour)component).Activate(true);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)this.GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component component in this.components)
			{
				if (type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		/// <summary>
		/// With no receiver nothing happens, where Unity's default options log an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			if (!this.activeInHierarchy)
				return;
			foreach (Component component in this.components.ToArray())
			{
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Send(methodName);
			}
		}

		internal void Destroy()
		{
			this.destroyed = true;
			Engine.objects.Remove(this);
			foreach (Component component in this.components)
			{
				component.destroyed = true;
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Activate(false);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return this.gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Inactive children are included here, while Unity's overload without arguments skips
		/// them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in this.gameObject.components)
			{
				if (component is T)
					found.Add((T)component);
			}
			foreach (Transform child in this.transform.children)
				found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it runs no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field that ignores the parent: moving a parent leaves its children in place,
		/// unlike Unity's world position.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				if (this.parentTransform != null)
					this.parentTransform.children.Remove(this);
				this.parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool live;

		internal void Activate(bool on)
		{
			if (on && !this.awoken)
			{
				this.awoken = true;
				this.Send("Awake");
			}
			if (on && this.enabled && !this.live && this.gameObject.activeInHierarchy)
			{
				this.live = true;
				this.Send("OnEnable");
			}
			else if (!on && this.live)
			{
				this.live = false;
				Engine.routines.RemoveAll(delegate(Engine.Routine routine) { return routine.owner == this; });
				this.Send("OnDisable");
			}
		}

		// Messages are found by name on the most derived type and its bases, whatever their visibility.
		internal void Send(string message)
		{
			for (Type type = this.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		// The first step runs here; the rest run with the frames.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine started = new Engine.Routine();
			started.owner = this;
			started.routine = routine;
			Engine.routines.Add(started);
			started.Step();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.routines.RemoveAll(delegate(Engine.Routine running) { return running.routine == routine; });
		}

		public void Invoke(string methodName, float time)
		{
			this.StartCoroutine(this.InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			this.Send(methodName);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
