// Stand-in for NGUI's UIWidget: holds color, depth and size; no rendering.
using UnityEngine;

public class UIWidget : UIRect
{
    // Only the pivots that the game names.
    public enum Pivot
    {
        Left,
        Center,
        Right,
    }

    public Color color = new Color(1f, 1f, 1f, 1f);
    public int depth;
    public int width = 100;
    public int height = 100;

    /// <summary>The color's alpha, as NGUI's widgets keep it.</summary>
    public float alpha
    {
        get { return color.a; }
        set { color = new Color(color.r, color.g, color.b, value); }
    }

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    /// <summary>NGUI sizes the widget to its art's pixel size; there is no art here, so the size stays.</summary>
    public void MakePixelPerfect()
    {
    }
}
