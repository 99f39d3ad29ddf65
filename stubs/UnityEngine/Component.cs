// Stand-in for Unity's Component, Behaviour and MonoBehaviour: what a script reaches through its
// object, its enabled state (OnEnable/OnDisable), Invoke/InvokeRepeating and coroutines, all run by
// the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject {
			get { return go; }
		}

		public Transform transform {
			get { return go.transform; }
		}

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag {
			get { return go.tag; }
			set { go.tag = value; }
		}

		public Collider collider {
			get { return go.GetComponent<Collider>(); }
		}

		public Renderer renderer {
			get { return go.GetComponent<Renderer>(); }
		}

		public Rigidbody rigidbody {
			get { return go.GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return go.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return go.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return go.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			go.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			go.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (value == enabledFlag)
					return;
				enabledFlag = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && script.awoken && go.activeInHierarchy)
					Engine.Call(script, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, -1f));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(delegate(Engine.Invocation i) { return i.script == this && i.method == methodName; });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			// Whatever Engine.Invoke returns is cast here, so a non-null result that is not an
			// IEnumerator throws InvalidCastException. Unity instead logs that the coroutine
			// couldn't be started and throws nothing.
			IEnumerator routine = (IEnumerator)Engine.Invoke(this, methodName, value);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.methodName == methodName)
					c.done = true;
		}
	}
}
