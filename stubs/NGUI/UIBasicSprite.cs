// Stand-in for NGUI's UIBasicSprite: the base of the sprite widgets; holds the fill amount (0 to 1).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    private float _fillAmount = 1f;

    /// <summary>Kept between 0 and 1, as NGUI does.</summary>
    public float fillAmount
    {
        get { return _fillAmount; }
        set { _fillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}
