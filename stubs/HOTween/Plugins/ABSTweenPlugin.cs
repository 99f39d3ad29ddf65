// Stand-in for HOTween's tween plugin base (HOTween keeps it in Plugins.Core, with one plugin per
// value type): one field or property of a target, tweened from its value when the tween starts to
// its end value. Values are float, int, Vector2/3/4, Color and Quaternion (whose end may be a
// Quaternion or Euler angles, tweened in Euler angles, the short way unless relative).
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class ABSTweenPlugin
	{
		internal string propName;
		internal object endValue;
		internal bool isRelative;
		FieldInfo field;
		PropertyInfo property;
		Type valueType;
		float[] start, end;

		internal ABSTweenPlugin(string propName, object endValue, bool isRelative)
		{
			this.propName = propName;
			this.endValue = endValue;
			this.isRelative = isRelative;
		}

		// Reads the start value; false when the target has no such member of a tweenable type.
		internal bool Startup(object target)
		{
			field = target.GetType().GetField(propName, BindingFlags.Instance | BindingFlags.Public);
			property = field == null ? target.GetType().GetProperty(propName, BindingFlags.Instance | BindingFlags.Public) : null;
			valueType = field != null ? field.FieldType : property != null && property.CanRead && property.CanWrite ? property.PropertyType : null;
			start = valueType == null ? null : Components(field != null ? field.GetValue(target) : property.GetValue(target, null));
			float[] to = Components(endValue);
			if (start == null || to == null) {
				Debug.LogWarning("HOTween: \"" + propName + "\" of " + target + " can't be tweened to " + endValue);
				return false;
			}
			end = new float[start.Length];
			for (int i = 0; i < end.Length; i++) {
				float v = i < to.Length ? to[i] : 0f;
				if (isRelative)
					v += start[i];
				else if (valueType == typeof(Quaternion))
					v = start[i] + Mathf.DeltaAngle(start[i], v);
				end[i] = v;
			}
			return true;
		}

		// Sets the value at t (0 start, 1 end; eases may go beyond).
		internal void Apply(object target, float t)
		{
			float[] c = new float[start.Length];
			for (int i = 0; i < c.Length; i++)
				c[i] = start[i] + (end[i] - start[i]) * t;
			object value = Value(c);
			if (field != null)
				field.SetValue(target, value);
			else
				property.SetValue(target, value, null);
		}

		static float[] Components(object v)
		{
			if (v is float || v is int || v is double || v is long)
				return new float[] { Convert.ToSingle(v) };
			if (v is Vector2) {
				Vector2 a = (Vector2)v;
				return new float[] { a.x, a.y };
			}
			if (v is Vector3) {
				Vector3 a = (Vector3)v;
				return new float[] { a.x, a.y, a.z };
			}
			if (v is Vector4) {
				Vector4 a = (Vector4)v;
				return new float[] { a.x, a.y, a.z, a.w };
			}
			if (v is Color) {
				Color a = (Color)v;
				return new float[] { a.r, a.g, a.b, a.a };
			}
			if (v is Quaternion)
				return Components(((Quaternion)v).eulerAngles);
			return null;
		}

		object Value(float[] c)
		{
			if (valueType == typeof(float))
				return c[0];
			if (valueType == typeof(int))
				return Mathf.RoundToInt(c[0]);
			if (valueType == typeof(double))
				return (double)c[0];
			if (valueType == typeof(long))
				return (long)Mathf.RoundToInt(c[0]);
			if (valueType == typeof(Vector2))
				return new Vector2(c[0], c[1]);
			if (valueType == typeof(Vector3))
				return new Vector3(c[0], c[1], c[2]);
			if (valueType == typeof(Vector4))
				return new Vector4(c[0], c[1], c[2], c[3]);
			if (valueType == typeof(Color))
				return new Color(c[0], c[1], c[2], c[3]);
			return Quaternion.Euler(c[0], c[1], c[2]);
		}
	}
}
