// Stand-in for NGUI's UIPanel: the clip range (centre x, y and size z, w in the panel's space) and
// the offset that moves a rect inside it. onChange is called in the LateUpdate after the panel
// changed (first frame, new clip range), as NGUI calls it after rebuilding.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public delegate void OnChangeDelegate();

	public OnChangeDelegate onChange;
	Vector4 mClipRange;
	bool mChanged = true;

	public Transform cachedTransform {
		get { return transform; }
	}

	public Vector4 clipRange {
		get { return mClipRange; }
		set {
			if (value.x == mClipRange.x && value.y == mClipRange.y && value.z == mClipRange.z && value.w == mClipRange.w)
				return;
			mClipRange = value;
			mChanged = true;
		}
	}

	// The move that brings the rect min..max inside the clip area; a rect larger than the area
	// only has to cover it.
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector2 areaMin = new Vector2(mClipRange.x - mClipRange.z * 0.5f, mClipRange.y - mClipRange.w * 0.5f);
		Vector2 areaMax = new Vector2(mClipRange.x + mClipRange.z * 0.5f, mClipRange.y + mClipRange.w * 0.5f);
		return new Vector3(Constrain(min.x, max.x, areaMin.x, areaMax.x), Constrain(min.y, max.y, areaMin.y, areaMax.y), 0f);
	}

	static float Constrain(float min, float max, float areaMin, float areaMax)
	{
		float extra = (max - min) - (areaMax - areaMin);
		if (extra > 0f) {
			areaMin -= extra;
			areaMax += extra;
		}
		float offset = 0f;
		if (min < areaMin)
			offset += areaMin - min;
		if (max > areaMax)
			offset -= max - areaMax;
		return offset;
	}

	void LateUpdate()
	{
		if (!mChanged)
			return;
		mChanged = false;
		if (onChange != null)
			onChange();
	}
}
