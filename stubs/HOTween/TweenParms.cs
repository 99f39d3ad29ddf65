// Stand-in for HOTween's TweenParms: what a tween animates (Prop: a field or property of the target
// and its end value, or the amount to add with isRelative), its ease, delay and loops.
using System.Collections.Generic;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal List<ABSTweenPlugin> props = new List<ABSTweenPlugin>();
		internal EaseType easeType = EaseType.EaseOutExpo;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;

		public TweenParms Prop(string p, object endVal)
		{
			return Prop(p, endVal, false);
		}

		public TweenParms Prop(string p, object endVal, bool isRelative)
		{
			props.Add(new ABSTweenPlugin(p, endVal, isRelative));
			return this;
		}

		public TweenParms Ease(EaseType e)
		{
			easeType = e;
			return this;
		}

		public TweenParms Delay(float d)
		{
			delay = d;
			return this;
		}

		// n plays of the tween, -1 for ever; with Yoyo every other one runs back.
		public TweenParms Loops(int n, LoopType t)
		{
			loops = n;
			loopType = t;
			return this;
		}
	}
}
