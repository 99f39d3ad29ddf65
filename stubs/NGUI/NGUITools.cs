// Stand-in for NGUI's NGUITools: adding children, widgets and widget colliders, widget depths,
// the camera that draws a layer, object paths, and interface sounds (played on a source of its own,
// kept across scene loads).
using UnityEngine;

public static class NGUITools
{
	static AudioSource mSource;

	// The source playing the clip at the volume (the clip also joins its oneShots), or null without
	// a clip.
	public static AudioSource PlaySound(AudioClip clip, float volume)
	{
		if (clip == null)
			return null;
		if (mSource == null) {
			GameObject go = new GameObject("NGUI Sound");
			Object.DontDestroyOnLoad(go);
			mSource = go.AddComponent<AudioSource>();
		}
		mSource.clip = clip;
		mSource.volume = volume;
		mSource.Play();
		mSource.PlayOneShot(clip);
		return mSource;
	}

	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// A new child named after the widget type ("SlicedSprite"), on top of go's widgets, 100x100.
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		GameObject child = AddChild(go);
		string typeName = typeof(T).Name;
		child.name = typeName.StartsWith("UI") ? typeName.Substring(2) : typeName;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		child.transform.localScale = new Vector3(100f, 100f, 1f);
		return widget;
	}

	// Fits a box collider (the one there, else a new one) to the widgets under go.
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null)
			return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) {
			Collider other = go.GetComponent<Collider>();
			if (other != null)
				Object.DestroyImmediate(other);
			box = go.AddComponent<BoxCollider>();
		}
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
		box.isTrigger = true;
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
		return box;
	}

	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
			depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	// The first active camera whose culling mask includes the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Object o in Object.FindObjectsOfType(typeof(Camera))) {
			Camera cam = (Camera)o;
			if ((cam.cullingMask & mask) != 0)
				return cam;
		}
		return null;
	}

	// The object's path from its root, in quotes: "\"Root/Panel/Button\"".
	public static string GetHierarchy(GameObject obj)
	{
		if (obj == null)
			return string.Empty;
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent)
			path = t.name + "/" + path;
		return "\"" + path + "\"";
	}
}
