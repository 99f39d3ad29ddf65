/*
 * Marks each current touch with a red disc in OnGUI; the disc is built once in Start into a 30 by
 * 30 texture that is first cleared to transparent.
 */
using UnityEngine;

public class TouchTester : MonoBehaviour
{
	private Texture2D fingerTexture;
	private float radius = 15.0f;
	
	void Start ()
	{
		fingerTexture = new Texture2D((int)radius * 2, (int)radius * 2, TextureFormat.ARGB32, false);
		Color c_clear = new Color(0, 0, 0, 0);
		fillTexture(fingerTexture, c_clear);
		drawCircle(fingerTexture, radius, radius, radius - 1, Color.red);
	}

	void Update ()
	{
	}

	void OnGUI() 
	{
		foreach (Touch touch in Input.touches) 
		{
			// Touch positions count y from the bottom and GUI from the top, hence Screen.height
			// minus y. Subtracting radius centres the disc on the finger.
			GUI.DrawTexture(new Rect(touch.position.x - radius, Screen.height - touch.position.y - radius, radius * 2, radius * 2), fingerTexture);
		}
	}
	
	private void drawCircle(Texture2D tex, float cx, float cy, float r, Color col)
	{
		float x, y, px, nx, py, ny, d;
		
		for (x = 0; x <= r; x ++)
		{
			// This is the half-height of the disc at column offset x, mirrored into four
			// quadrants. With r = 14 and centre 15, x = 0 spans y 1 to 29, inside the texture.
			d = Mathf.Round(Mathf.Sqrt(r * r - x * x));
			for (y = 0; y <= d; y ++)
			{
				px = cx + x;
				nx = cx - x;
				py = cy + y;
				ny = cy - y;
				
				tex.SetPixel((int)px, (int)py, col);
				tex.SetPixel((int)nx, (int)py, col);
				
				tex.SetPixel((int)px, (int)ny, col);
				tex.SetPixel((int)nx, (int)ny, col);				
			}
		}

		tex.Apply();
	}

	private void fillTexture(Texture2D tex, Color color)
	{
		for (int i = 0; i < tex.width; i ++)
		{
			for (int j = 0; j < tex.height; j ++)
			{
				tex.SetPixel(i, j, color);
			}
		}

		tex.Apply();
	}
}
