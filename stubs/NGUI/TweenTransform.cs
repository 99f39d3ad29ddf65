// Stand-in for NGUI's TweenTransform: moves, turns and scales its object from the `from` transform
// (or where it was when it began) to the `to` transform.
using UnityEngine;

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;
	bool mCached;
	Vector3 mPos;
	Quaternion mRot;
	Vector3 mScale;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (to == null)
			return;
		if (!mCached) {
			mCached = true;
			mPos = transform.position;
			mRot = transform.rotation;
			mScale = transform.localScale;
		}
		Vector3 pos = from != null ? from.position : mPos;
		Quaternion rot = from != null ? from.rotation : mRot;
		Vector3 scale = from != null ? from.localScale : mScale;
		transform.position = pos * (1f - factor) + to.position * factor;
		transform.localScale = scale * (1f - factor) + to.localScale * factor;
		transform.rotation = Quaternion.Slerp(rot, to.rotation, factor);
	}
}
