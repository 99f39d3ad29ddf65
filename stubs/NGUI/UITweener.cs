// Stand-in for NGUI's UITweener: the base of NGUI's tweens. While enabled it plays over duration
// seconds after its delay, forward or in reverse (Play), shaped by method; at the end it calls
// onFinished and callWhenFinished on eventReceiver, then disables itself. As in NGUI 2 (its default
// ignoreTimeScale) it runs on real time, so it also plays while the game is paused.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut
	}

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public GameObject eventReceiver;
	public string callWhenFinished = string.Empty;
	public OnFinished onFinished;

	float mFactor;
	float mDirection = 1f;
	bool mStarted;
	float mStartTime;
	float mLastTime;

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		Begin();
		enabled = true;
	}

	void Update()
	{
		if (!mStarted)
			Begin();
		float now = Time.realtimeSinceStartup;
		float delta = Mathf.Min(now - mLastTime, now - mStartTime);
		mLastTime = now;
		if (now < mStartTime)
			return;
		mFactor += duration > 0f ? mDirection * Mathf.Max(delta, 0f) / duration : mDirection;
		bool finished = mDirection > 0f ? mFactor >= 0.9999f : mFactor <= 0.0001f;
		mFactor = finished ? (mDirection > 0f ? 1f : 0f) : Mathf.Clamp01(mFactor);
		OnUpdate(Shape(mFactor), finished);
		if (!finished)
			return;
		if (onFinished != null)
			onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		// A callback may have played it again the other way.
		if (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f)
			enabled = false;
	}

	void OnDisable()
	{
		mStarted = false;
	}

	// The delay counts from here: the Play call, or the first Update of a tweener enabled as it is.
	void Begin()
	{
		mStarted = true;
		mLastTime = Time.realtimeSinceStartup;
		mStartTime = mLastTime + delay;
	}

	float Shape(float t)
	{
		switch (method) {
		case Method.EaseIn:
			return 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - t));
		case Method.EaseOut:
			return Mathf.Sin(0.5f * Mathf.PI * t);
		case Method.EaseInOut:
			return t - Mathf.Sin(t * 2f * Mathf.PI) / (2f * Mathf.PI);
		case Method.BounceIn:
			return Bounce(t);
		case Method.BounceOut:
			return 1f - Bounce(1f - t);
		}
		return t;
	}

	static float Bounce(float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f) {
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f) {
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
