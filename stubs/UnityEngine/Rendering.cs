// Stand-in for Unity's renderer and audio: nothing is drawn or heard. Cameras, renderers,
// materials, textures, GUI textures and audio sources keep the plain state the scripts set; GUI
// records what OnGUI draws and its buttons answer the screen's touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		// Pixels from the bottom left, z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			float halfHeight = orthographic ? orthographicSize : p.z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (halfHeight == 0f)
				return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, p.z);
			return new Vector3((p.x / (halfHeight * aspect) + 1f) * 0.5f * Screen.width, (p.y / halfHeight + 1f) * 0.5f * Screen.height, p.z);
		}
	}

	public class Material : Object
	{
		public Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			textureOffsets[propertyName] = offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture : Object
	{
		protected int textureWidth, textureHeight;

		public int width {
			get { return textureWidth; }
		}

		public int height {
			get { return textureHeight; }
		}
	}

	public enum TextureFormat
	{
		ARGB32
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			Resize(width, height);
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		void Resize(int width, int height)
		{
			textureWidth = width;
			textureHeight = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < textureWidth && y < textureHeight)
				pixels[y * textureWidth + x] = color;
		}

		public void Apply()
		{
		}

		// No image codec here: the bytes hold the size and the pixels, which LoadImage reads back.
		public byte[] EncodeToPNG()
		{
			List<byte> bytes = new List<byte>();
			bytes.AddRange(System.BitConverter.GetBytes(textureWidth));
			bytes.AddRange(System.BitConverter.GetBytes(textureHeight));
			foreach (Color c in pixels) {
				Color32 c32 = c;
				bytes.Add(c32.r);
				bytes.Add(c32.g);
				bytes.Add(c32.b);
				bytes.Add(c32.a);
			}
			return bytes.ToArray();
		}

		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 8)
				return false;
			int w = System.BitConverter.ToInt32(data, 0), h = System.BitConverter.ToInt32(data, 4);
			if (w < 0 || h < 0 || data.Length != 8 + w * h * 4)
				return false;
			Resize(w, h);
			for (int i = 0; i < w * h; i++)
				pixels[i] = new Color32(data[8 + i * 4], data[9 + i * 4], data[10 + i * 4], data[11 + i * 4]);
			return true;
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
		public Texture texture;
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public struct Drawn
		{
			public Rect position;
			public Texture image;
		}

		// What OnGUI drew in the last frame.
		public static List<Drawn> drawn = new List<Drawn>();

		internal static void BeginFrame()
		{
			drawn.Clear();
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Drawn d = new Drawn();
			d.position = position;
			d.image = image;
			drawn.Add(d);
		}

		// True in the frame a touch begins on the button (GUI rows count from the top).
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			DrawTexture(position, image);
			return Touched(position, true);
		}

		// True while a touch holds the button.
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style)
		{
			DrawTexture(position, image);
			return Touched(position, false);
		}

		static bool Touched(Rect position, bool onlyBegan)
		{
			foreach (Touch t in Input.touches) {
				Vector2 p = new Vector2(t.position.x, Screen.height - t.position.y);
				bool held = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
				if (position.Contains(p) && (onlyBegan ? t.phase == TouchPhase.Began : held))
					return true;
			}
			return false;
		}
	}

	public class AudioClip : Object
	{
		// Seconds; a clip plays this long.
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;
		public List<AudioClip> oneShots = new List<AudioClip>();
		bool playing;
		float startedAt;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
		}
	}
}
