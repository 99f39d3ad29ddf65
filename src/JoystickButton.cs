/*
 * Builds an on-screen button as a GUITexture on its own GameObject and sizes it to a maximum side
 * length. Each frame it fades the button's tint between the inactive and active colors depending
 * on isPushed. Create makes the object and adds this component, whose Awake adds the texture; Init
 * then supplies the texture, the colors and the size. Hit testing uses the touch area once
 * setTouchArea has been called, and otherwise the texture's own pixel rectangle.
 */
using UnityEngine;

public class JoystickButton : MonoBehaviour 
{
	public bool isPushed;
	
	GUITexture m_texture;
	public float m_transitionTime = 1.0f;
	Vector2 m_origSize;
	
	bool m_useTouchArea = false;
	Rect m_touchArea;
	
	Vector2 m_resetPosition;
	
	Color m_activeColor, m_inactiveColor;
	
	float m_lerp;
	
	public float width { get {return m_texture.pixelInset.width;} }
	public float height { get {return m_texture.pixelInset.height;} }
	
	public Rect touchArea { get {return m_touchArea;} }
	
	public static JoystickButton Create (string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// With zero scale, the GUITexture's on-screen size comes from pixelInset in screen pixels
		// rather than from the transform.
		go.transform.localScale = Vector3.zero;
		
		if (parent) go.transform.parent = parent.transform;
		
		return go.AddComponent("JoystickButton") as JoystickButton;
	}
	
	void Awake() 
	{
		m_texture = gameObject.AddComponent("GUITexture") as GUITexture;
		m_touchArea = new Rect(0, 0, 0, 0);
	}
	
	public void Init (Texture2D texture, int size, Color active, Color inactive) 
	{
		m_activeColor = active;
		m_inactiveColor = inactive;
		
		m_origSize = new Vector2(texture.width, texture.height);
		m_texture.texture = texture;
		m_texture.color = m_inactiveColor;
		
		setSize(size);
	}
	
	public void setSize (int maxSideSize)
	{
		// The larger side is scaled to maxSideSize and the aspect ratio is kept; a 200x100 texture
		// with size 50 gives a factor of 0.25, so the button is 50x25.
		float origMax = m_origSize.x > m_origSize.y ? m_origSize.x : m_origSize.y;
		
		Vector2 adjusted = m_origSize * (maxSideSize / origMax);
		
		// pixelInset is a struct, so it is copied, edited and assigned back; editing the
		// property's fields directly would not compile.
		Rect r = m_texture.pixelInset;
		r.width = adjusted.x;
		r.height = adjusted.y;
		m_texture.pixelInset = r;
	}
	
	public void setTouchArea (Rect rect)
	{
		m_useTouchArea = true;
		m_touchArea = rect;
	}
	
	public void setResetPosition (Vector2 position)
	{
		m_resetPosition = position;
	}
	
	public void resetPosition ()
	{
		MoveTo(m_resetPosition);
	}
	
	public void forcePushed ()
	{
		isPushed = true;
		// Skips the fade and shows the active color at once; Update keeps it there while isPushed
		// stays true.
		m_lerp = 1.0f;
		m_texture.color = m_activeColor;
	}
	
	public void setEnabled (bool flag = true)
	{
		this.gameObject.SetActive(flag);
	}
	
	public void MoveTo (Vector2 position)
	{
		Rect r = m_texture.pixelInset;
		// Setting center keeps the width and height and shifts the rectangle so that its midpoint
		// lands on position.
		r.center = position;
		m_texture.pixelInset = r;
	}
	
	public void MoveToTouchAreaCenter ()
	{
		MoveTo(m_touchArea.center);
	}

	public bool Contains (Vector2 point)
	{
		return m_useTouchArea ? m_touchArea.Contains(point) : m_texture.pixelInset.Contains(point);
	}
	
	void Update ()
	{
		// With a transitionTime of 1 and frames of 0.02 seconds, m_lerp moves 0.02 per frame, so a
		// full fade takes one second; the clamp holds it within 0 to 1.
		m_lerp += ((isPushed ? 1 : -1) * Time.deltaTime) / m_transitionTime;
		m_lerp = Mathf.Clamp01(m_lerp);
		
		m_texture.color = Color.Lerp(m_inactiveColor, m_activeColor, m_lerp);
	}
}
