/*
 * Plays an idle animation on a sprite at random intervals: a scale shake, a full turn or a pulse.
 * Update fires once elapsed time reaches the larger of animationTime and minPeriod plus a random
 * extra below periodRange, then draws a new extra. Start turns the scale targets into absolute
 * values.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public enum FeatureType
{
    Shake,
    Rotation,
    Pulse
}

public class SpriteFeature : MonoBehaviour
{
    public FeatureType type;
    public float periodRange = 20.0f;
    public float minPeriod = 2.0f;
    public Vector2 scale0 = new Vector2(1, 1);
    public Vector2 scale1 = new Vector2(1.2f, 1.2f);
    public float animationTime = 0.4f;
    public int rotation = 360;
    public bool bothDirection = true;
    private float timePassed;
    private float rndValue;
    private int direction = -1;
    public int shakeCount = 5;

    void Start()
    {
        rndValue = (float)new System.Random(DateTime.Now.Millisecond).NextDouble() * periodRange;
        // Values under 10 count as factors of the starting scale, larger ones as absolute; scale1
        // 1.2 with localScale 0.5 gives 0.6.
        scale0 = new Vector2(scale0.x * (scale0.x < 10 ? this.transform.localScale.x : 1), scale0.y * (scale0.y < 10 ? this.transform.localScale.y : 1));
        scale1 = new Vector2(scale1.x * (scale1.x < 10 ? this.transform.localScale.x : 1), scale1.y * (scale1.y < 10 ? this.transform.localScale.y : 1));
    }

    void Update()
    {
        timePassed += Time.deltaTime;
        // Example: animationTime 0.4, minPeriod 2 and rndValue 5 fire after 7 seconds.
        if ((timePassed / ((animationTime < minPeriod ? minPeriod : animationTime) + rndValue)) >= 1.0f)
        {
            timePassed = 0;
            rndValue = (float)(new System.Random(DateTime.Now.Millisecond).NextDouble() * periodRange);
            switch (type)
            {
                case FeatureType.Shake:
                    // Skips this turn while the object is off its rest scale, such as during an
                    // earlier tween.
                    if (gameObject.transform.localScale != new Vector3(scale0.x, scale0.y, 1))
                        return;
                    // shakeCount*2 yoyo loops of animationTime/(shakeCount*2) fill animationTime;
                    // 5 shakes of 0.4 seconds give 10 loops of 0.04.
                    HOTween.To(gameObject.transform, animationTime / (shakeCount * 2), new TweenParms().Prop("localScale", new Vector3(scale1.x, scale1.y, 1)).Ease(EaseType.Linear).Loops(shakeCount * 2, LoopType.Yoyo));
                    break;
                case FeatureType.Rotation:
                    // Range(0, 2) gives 0 or 1. A 0 becomes -1 only when both directions are allowed,
                    // so direction is always -1 or 1.
                    direction = UnityEngine.Random.Range(0, 2);
                    if (direction == 0)
                    {
                        direction = bothDirection ? -1 : 1;
                    }
                    // With reset off, the turn starts only when the rotation is back at identity,
                    // and the relative full turn ends there.
                    SafeTween.Rotate(gameObject, new Quaternion(0, 0, 0, 1), new Vector3(0, 0, -360 * direction), animationTime, false, false, EaseType.EaseInOutQuad);
                    break;
                case FeatureType.Pulse:
                    // Rises to scale1 in the first fifth; the next tween, delayed by that fifth,
                    // eases back to scale0 over the remaining four fifths.
                    HOTween.To(gameObject.transform, animationTime / 5.0f, new TweenParms().Prop("localScale", new Vector3(scale1.x, scale1.y, 1)).Ease(EaseType.EaseInExpo));
                    HOTween.To(gameObject.transform, animationTime * 4.0f / 5.0f, new TweenParms().Prop("localScale", new Vector3(scale0.x, scale0.y, 1)).Ease(EaseType.EaseOutQuint).Delay(animationTime / 5.0f));
                    break;
            }
        }
    }
}
