// Stand-in for NGUI's UI2DSpriteAnimation: steps through its frames over game time and shows each on the UI2DSprite of its object.
using UnityEngine;

public class UI2DSpriteAnimation : MonoBehaviour
{
    public int frameIndex;
    public int framerate = 20;
    public bool loop = true;
    public Sprite[] frames;

    private float _elapsed;

    public void ResetToBeginning()
    {
        frameIndex = 0;
        _elapsed = 0f;
        UpdateSprite();
    }

    private void Start()
    {
        UpdateSprite();
    }

    // At most one frame a call, as NGUI, so no frame index is skipped. Without loop the
    // animation stops (turns off) on its last frame.
    private void Update()
    {
        if (frames == null || frames.Length == 0)
        {
            enabled = false;
            return;
        }
        if (framerate <= 0) return;

        _elapsed += Time.deltaTime;
        float frameTime = 1f / framerate;
        if (_elapsed < frameTime) return;
        _elapsed -= frameTime;

        int next = frameIndex + 1;
        if (next >= frames.Length)
        {
            if (!loop)
            {
                enabled = false;
                return;
            }
            next = 0;
        }
        frameIndex = next;
        UpdateSprite();
    }

    private void UpdateSprite()
    {
        if (frames == null || frames.Length == 0 || frameIndex < 0 || frameIndex >= frames.Length) return;
        UI2DSprite sprite = GetComponent<UI2DSprite>();
        if (sprite != null) sprite.sprite2D = frames[frameIndex];
    }
}
