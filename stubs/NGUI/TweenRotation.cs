// Stand-in for NGUI's TweenRotation: a tween with no value here (the game only turns it on and off).
using UnityEngine;

public class TweenRotation : UITweener
{
    protected override void OnUpdate(float factor, bool isFinished)
    {
    }
}
