// Stand-in for HOTween's HOTween: starts tweens (To) and completes, rewinds or asks about those of a
// target. As in HOTween it is also the component that plays them: an object "HOTween", kept across
// scene loads, made at the first tween (and again if destroyed) advances them in its Update on
// scaled time. Tweens of a destroyed target stop; an engine reset drops them all.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public class HOTween : MonoBehaviour
	{
		static List<Tweener> tweens = new List<Tweener>();
		static HOTween updater;

		static HOTween()
		{
			Engine.onReset += delegate {
				tweens.Clear();
				updater = null;
			};
		}

		public static Tweener To(object target, float duration, TweenParms p)
		{
			if (updater == null) {
				GameObject go = new GameObject("HOTween");
				DontDestroyOnLoad(go);
				updater = go.AddComponent<HOTween>();
			}
			Tweener tween = new Tweener(target, duration, p);
			tweens.Add(tween);
			return tween;
		}

		public static Tweener To(object target, float duration, string propName, object endVal)
		{
			return To(target, duration, new TweenParms().Prop(propName, endVal));
		}

		// True while a tween of the target plays or waits its delay.
		public static bool IsTweening(object target)
		{
			foreach (Tweener t in tweens)
				if (t.target == target && !t.killed && !t.targetDestroyed)
					return true;
			return false;
		}

		// Sends the target's tweens to their end; returns how many.
		public static int Complete(object target)
		{
			int count = 0;
			foreach (Tweener t in tweens.ToArray())
				if (t.target == target && !t.killed && t.Complete()) {
					tweens.Remove(t);
					count++;
				}
			return count;
		}

		// Puts the target back where its tweens began and stops them; returns how many.
		public static int Rewind(object target)
		{
			int count = 0;
			foreach (Tweener t in tweens.ToArray())
				if (t.target == target && !t.killed) {
					t.Rewind();
					tweens.Remove(t);
					count++;
				}
			return count;
		}

		void Update()
		{
			if (this != updater)
				return;
			foreach (Tweener t in tweens.ToArray())
				if (t.Update(Time.deltaTime))
					tweens.Remove(t);
		}
	}
}
