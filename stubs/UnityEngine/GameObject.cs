// Stands in for UnityEngine (Unity's engine): GameObject, Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;
		public Transform transform { get; }
		internal bool activeSelf_ = true, prefabRoot;
		internal readonly int serial = Engine.Serial();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		internal bool IsPrefab => prefabRoot || (transform.parent_ != null && transform.parent_.gameObject.IsPrefab);
		internal bool Live => !destroyed && !IsPrefab;
		public bool activeSelf => activeSelf_;
		public bool activeInHierarchy => activeSelf_ && (transform.parent_ == null || transform.parent_.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelf_) return;
			activeSelf_ = value;
			if (!value) Physics.Drop();
			Engine.Activate(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.ActivateOne(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return transform.Tree().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		// Unity's SendMessage: every component of an active object that declares the method (private too)
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, onEnabled, started;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled
		{
			get => m_Enabled;
			set { if (m_Enabled == value) return; m_Enabled = value; Engine.ActivateOne(gameObject); }
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.Method(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.Resume(co); // runs to its first yield at once, as Unity does
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}
	}
}
