// Stand-in for HOTween's EaseType and LoopType: the ease curves the game uses (and EaseOutExpo,
// HOTween's default) and the yoyo loop.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutQuad,
		EaseInOutQuad,
		EaseInCubic,
		EaseInOutCubic,
		EaseOutQuart,
		EaseInQuint,
		EaseOutQuint,
		EaseInOutQuint,
		EaseInExpo,
		EaseOutExpo,
		EaseInOutExpo,
		EaseOutBack
	}

	public enum LoopType
	{
		Yoyo
	}
}
