// Stand-in for HOTween's ABSTweenComponent, the base of Tweener: a timeline of loops of one duration.
namespace Holoville.HOTween.Core
{
	public abstract class ABSTweenComponent
	{
		internal float duration;
		internal int loops = 1;
		internal float elapsed;

		// Every loop's time; infinite for endless loops.
		internal float fullDuration {
			get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
		}
	}
}
