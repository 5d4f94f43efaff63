// Stand-in for NGUI's UISprite: holds its atlas and sprite name; no rendering.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}
