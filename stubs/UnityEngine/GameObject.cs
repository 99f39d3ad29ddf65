// Stand-in for Unity's GameObject: a named object of the loaded scene with a tag, a layer, an
// active state, a Transform and components; lookups by name, path and tag; AddComponent wakes a
// component at once on an active object; SendMessage calls a method by name on its scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool isPrefab;
		Transform ownTransform;

		/// <summary>
		/// Any string may be set as a tag here; Unity reports an error for a tag that the project
		/// does not define.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			isPrefab = Engine.buildingPrefab;
			ownTransform = new Transform();
			ownTransform.go = this;
			components.Add(ownTransform);
			if (!isPrefab)
				Engine.objects.Add(this);
		}

		public Transform transform {
			get { return ownTransform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy {
			get {
				for (Transform t = ownTransform; t != null; t = t.parent)
					if (!t.gameObject.activeSelfFlag)
						return false;
				return !isPrefab;
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfFlag)
				return;
			bool wasActive = activeInHierarchy;
			List<Behaviour> before = wasActive ? ownTransform.EnabledScripts() : null;
			activeSelfFlag = value;
			if (!wasActive && activeInHierarchy)
				Engine.Activate(ownTransform.ScriptsInHierarchy());
			else if (wasActive && !activeInHierarchy)
				Engine.Deactivate(before);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			return AddComponent(Engine.FindType(className));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			ownTransform.Collect(found, includeInactive);
			return found.ToArray();
		}

		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, value))
						received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeInHierarchy)
					continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && (!name.StartsWith("/") || t == null))
					return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}
}
