// Stand-in for Unity's UnityEngine.Object: names, Instantiate (a whole object tree with its
// components' fields, references inside the tree remapped to the clones), Destroy at the end of
// the frame, DontDestroyOnLoad, and the comparison with null of destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;
		internal bool destroyPending;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static void Destroy(Object o)
		{
			if (IsNull(o) || o.destroyPending)
				return;
			o.destroyPending = true;
			Engine.pendingDestroys.Add(o);
		}

		public static void DestroyImmediate(Object o)
		{
			if (IsNull(o))
				return;
			Engine.pendingDestroys.Remove(o);
			Engine.DestroyNow(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null && o is Component)
				go = ((Component)o).gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeInHierarchy)
					continue;
				if (type.IsAssignableFrom(typeof(GameObject)))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component)
				source = ((Component)original).gameObject;
			if (source == null) {
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Engine.BeginBuild();
			GameObject clone;
			try {
				clone = CloneTree(source, null, map);
				clone.name = source.name + "(Clone)";
				clone.transform.localPosition = source.transform.position;
				clone.transform.localRotation = source.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, map);
			} finally {
				Engine.EndBuild();
			}
			return original is Component ? map[original] : clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object result = Instantiate(original);
			Transform t = result is GameObject ? ((GameObject)result).transform : ((Component)result).transform;
			t.position = position;
			t.rotation = rotation;
			return result;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			map[source.transform] = go.transform;
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfFlag = source.activeSelfFlag;
			if (parent != null)
				go.transform.SetParentKeepLocal(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				Component copy = go.AddComponent(c.GetType());
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// Engine-side state (the stand-ins' own types) is copied whole; a game script keeps what
		// Unity serializes of it here: its public fields.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					// A game script's private fields are never copied here, even with
					// [SerializeField], and its public fields are copied even with
					// [NonSerialized]; Unity does the opposite in both cases.
					if (!engineType && !f.IsPublic)
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour)
				((Behaviour)to).enabledFlag = ((Behaviour)from).enabledFlag;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o is Object) {
				Object clone;
				return map != null && map.TryGetValue(o, out clone) ? clone : o;
			}
			Array array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		public override bool Equals(object other)
		{
			// Equals compares references only, so in this stub a destroyed object does not Equal
			// null, while in Unity it does, just as with ==.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}
