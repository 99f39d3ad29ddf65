// Stand-in for Unity's device side: Input and Screen (set by the host or a test as the device would
// be), the Android bridge (a device on which no other app is installed) and WWW (no server is
// reached: a request completes at once with an error and no data).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
			deltaPosition = Vector2.zero;
		}
	}

	public static class Input
	{
		// The touches and tilt of the device; keys pressed in this frame.
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
		}

		internal static void Reset()
		{
			touches = new Touch[0];
			acceleration = Vector3.zero;
			keysDown.Clear();
		}
	}

	public static class Screen
	{
		static int screenWidth = 1280, screenHeight = 720;

		public static int sleepTimeout;

		public static int width {
			get { return screenWidth; }
		}

		public static int height {
			get { return screenHeight; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			screenWidth = width;
			screenHeight = height;
		}
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		// The package manager of a device with no other app: no launch intent for any package.
		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getPackageManager")
				return (T)(object)new AndroidJavaObject(methodName);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}

	public class WWW
	{
		public string url;

		public WWW(string url)
		{
			this.url = url;
			Engine.requestedURLs.Add(url);
		}

		public bool isDone {
			get { return true; }
		}

		public float progress {
			get { return 1f; }
		}

		public string error {
			get { return "Could not reach " + url + ": no network in this stand-in"; }
		}

		public Texture2D texture {
			get { return null; }
		}

		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
