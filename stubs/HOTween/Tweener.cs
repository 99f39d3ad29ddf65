// Stand-in for HOTween's Tweener: one tween of one target, made by HOTween.To. It waits its delay,
// then reads the start values and plays its loops (every other one backwards with Yoyo) on scaled
// time, shaped by its ease.
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener : ABSTweenComponent
	{
		internal object target;
		internal bool killed;
		EaseType easeType;
		float delayLeft;
		bool started;
		List<ABSTweenPlugin> plugins = new List<ABSTweenPlugin>();

		internal Tweener(object target, float duration, TweenParms p)
		{
			this.target = target;
			this.duration = Mathf.Max(duration, 0f);
			loops = p.loops == 0 ? 1 : p.loops;
			easeType = p.easeType;
			delayLeft = p.delay;
			foreach (ABSTweenPlugin prop in p.props)
				plugins.Add(new ABSTweenPlugin(prop.propName, prop.endValue, prop.isRelative));
		}

		internal bool targetDestroyed {
			get { return target == null || target is Object && (Object)target == null; }
		}

		// Advances by the seconds; true once complete.
		internal bool Update(float seconds)
		{
			if (killed || targetDestroyed)
				return true;
			if (delayLeft > 0f) {
				delayLeft -= seconds;
				if (delayLeft > 0f)
					return false;
				seconds = -delayLeft;
				delayLeft = 0f;
			}
			Startup();
			elapsed += seconds;
			if (elapsed >= fullDuration - 0.0001f || duration <= 0f && loops >= 0)
				return Complete();
			int loop = duration > 0f ? (int)(elapsed / duration) : 0;
			Apply(loop, duration > 0f ? (elapsed - loop * duration) / duration : 1f);
			return false;
		}

		// Goes to the end of the last loop; endless tweens are left playing.
		internal bool Complete()
		{
			if (killed || targetDestroyed || loops < 0)
				return killed;
			Startup();
			elapsed = fullDuration;
			Apply(loops - 1, 1f);
			killed = true;
			return true;
		}

		// Back to the start values, if it has begun.
		internal void Rewind()
		{
			if (started && !targetDestroyed)
				Apply(0, 0f);
			elapsed = 0f;
			killed = true;
		}

		void Startup()
		{
			if (started)
				return;
			started = true;
			plugins.RemoveAll(delegate(ABSTweenPlugin p) { return !p.Startup(target); });
		}

		void Apply(int loop, float position)
		{
			if (loop % 2 == 1)
				position = 1f - position;
			float t = Ease(easeType, position);
			foreach (ABSTweenPlugin p in plugins)
				p.Apply(target, t);
		}

		static float Ease(EaseType e, float t)
		{
			switch (e) {
			case EaseType.EaseOutQuad:
				return t * (2f - t);
			case EaseType.EaseInOutQuad:
				return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.EaseInCubic:
				return t * t * t;
			case EaseType.EaseInOutCubic:
				return t < 0.5f ? 4f * t * t * t : 1f - 4f * Mathf.Pow(1f - t, 3f);
			case EaseType.EaseOutQuart:
				return 1f - Mathf.Pow(1f - t, 4f);
			case EaseType.EaseInQuint:
				return Mathf.Pow(t, 5f);
			case EaseType.EaseOutQuint:
				return 1f - Mathf.Pow(1f - t, 5f);
			case EaseType.EaseInOutQuint:
				return t < 0.5f ? 16f * Mathf.Pow(t, 5f) : 1f - 16f * Mathf.Pow(1f - t, 5f);
			case EaseType.EaseInExpo:
				return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.EaseOutExpo:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.EaseInOutExpo:
				if (t <= 0f || t >= 1f)
					return t <= 0f ? 0f : 1f;
				return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, 10f - 20f * t);
			case EaseType.EaseOutBack:
				const float s = 1.70158f;
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			}
			return t;
		}
	}
}
