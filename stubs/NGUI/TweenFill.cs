// Stand-in for NGUI's TweenFill: tweens the fillAmount of the sprite on its object from `from` to `to`.
using UnityEngine;

public class TweenFill : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIBasicSprite sprite = GetComponent<UIBasicSprite>();
        if (sprite != null) sprite.fillAmount = Mathf.Lerp(from, to, factor);
    }
}
