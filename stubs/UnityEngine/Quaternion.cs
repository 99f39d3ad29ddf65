// Stands in for Unity's math type Quaternion.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Degrees, each in 0..360; Unity's order: z, then x, then y
		public Vector3 eulerAngles
		{
			get
			{
				double n = Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);
				if (n < 1E-12)
					return Vector3.zero;
				double qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				double m00 = 1 - 2 * (qy * qy + qz * qz);
				double m02 = 2 * (qx * qz + qw * qy);
				double m10 = 2 * (qx * qy + qw * qz);
				double m11 = 1 - 2 * (qx * qx + qz * qz);
				double m12 = 2 * (qy * qz - qw * qx);
				double m20 = 2 * (qx * qz - qw * qy);
				double m22 = 1 - 2 * (qx * qx + qy * qy);
				double cx = Math.Sqrt(m02 * m02 + m22 * m22);
				double ax = Math.Atan2(-m12, cx);
				double ay, az;
				if (cx > 1E-6) {
					ay = Math.Atan2(m02, m22);
					az = Math.Atan2(m10, m11);
				} else {
					// Gimbal lock: z is taken as 0
					ay = Math.Atan2(-m20, m00);
					az = 0;
				}
				return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
			}
			set
			{
				this = Euler(value);
			}
		}

		static float Wrap(double radians)
		{
			double d = radians * (180.0 / Math.PI) % 360.0;
			if (d <= 0)
				d += 360.0;
			float f = (float)d;
			return f >= 360f ? 0f : f;
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float m = axis.magnitude;
			if (m < 1E-06f)
				return identity;
			double half = angle * (Math.PI / 360.0);
			float s = (float)Math.Sin(half) / m;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			// A zero forward vector silently gives identity in this stub, while Unity also logs a
			// message that the viewing vector is zero.
			if (f == Vector3.zero)
				return identity;
			Vector3 r = Vector3.Cross(upwards, f);
			if (r.sqrMagnitude < 1E-10f) {
				// Up along forward: the shortest turn from Vector3.forward
				Vector3 c = Vector3.Cross(Vector3.forward, f);
				float d = 1f + f.z;
				if (d < 1E-06f)
					return new Quaternion(0f, 1f, 0f, 0f);
				return Normalized(new Quaternion(c.x, c.y, c.z, d));
			}
			r.Normalize();
			Vector3 u = Vector3.Cross(f, r);
			// Columns of the rotation matrix are r, u, f
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0f) {
				float s = Mathf.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			} else if (r.x > u.y && r.x > f.z) {
				float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
				q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
				q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			} else {
				float s = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
				q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
			}
			return Normalized(q);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		static float Dot(Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		static Quaternion Normalized(Quaternion q)
		{
			float m = Mathf.Sqrt(Dot(q, q));
			if (m < Mathf.Epsilon)
				return identity;
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0f)
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			return Normalized(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float cos = Dot(a, b);
			if (cos < 0f) {
				cos = -cos;
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			}
			if (cos > 0.9995f)
				return Lerp(a, b, t);
			double angle = Math.Acos(cos);
			double sin = Math.Sin(angle);
			float wa = (float)(Math.Sin((1 - t) * angle) / sin);
			float wb = (float)(Math.Sin(t * angle) / sin);
			return Normalized(new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}

		// Degrees between two rotations, 0..180
		public static float Angle(Quaternion a, Quaternion b)
		{
			float d = Mathf.Abs(Dot(a, b));
			if (d > 0.999999f)
				return 0f;
			return Mathf.Acos(d) * 2f * Mathf.Rad2Deg;
		}

		public static Quaternion operator *(Quaternion l, Quaternion r)
		{
			return new Quaternion(
				l.w * r.x + l.x * r.w + l.y * r.z - l.z * r.y,
				l.w * r.y + l.y * r.w + l.z * r.x - l.x * r.z,
				l.w * r.z + l.z * r.w + l.x * r.y - l.y * r.x,
				l.w * r.w - l.x * r.x - l.y * r.y - l.z * r.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(q x v) + 2(q x (q x v))
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
	}
}
