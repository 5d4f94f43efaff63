// Stand-in for NGUI's UITweener: moves a value from its start to its end over game time, in its
// style: once (then it runs onFinished), looping, or back and forth.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>Kept as set; the stand-in moves the value evenly over the duration.</summary>
    public AnimationCurve animationCurve;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    public enum Style { Once, Loop, PingPong }
    /// <summary>Once stops at the end; Loop starts again from the start; PingPong turns back at each end.</summary>
    public Style style = Style.Once;

    private float _factor;
    // 1 while the value goes toward its end, -1 while a ping-pong goes back.
    private float _direction = 1f;

    /// <summary>How far the tween has gone, 0 to 1.</summary>
    public float tweenFactor
    {
        get { return _factor; }
        set { _factor = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    private void Update()
    {
        _factor += (duration <= 0f ? 1f : Time.deltaTime / duration) * _direction;
        if (style == Style.Loop && _factor > 1f)
        {
            _factor -= (float)Math.Floor(_factor);
        }
        else if (style == Style.PingPong && (_factor > 1f || _factor < 0f))
        {
            _factor = _factor > 1f ? 1f - (_factor - (float)Math.Floor(_factor)) : -_factor - (float)Math.Floor(-_factor);
            _direction = -_direction;
        }
        if (style == Style.Once && _factor >= 1f)
        {
            _factor = 1f;
            OnUpdate(1f, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            OnUpdate(_factor, false);
        }
    }

    /// <summary>Back to the start value (the end, for a ping-pong going back); the tween plays again while enabled.</summary>
    public void ResetToBeginning()
    {
        _factor = _direction < 0f ? 1f : 0f;
        OnUpdate(_factor, false);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, new EventDelegate(del));
    }

    /// <summary>Sets the tweened value for the factor (0 = start, 1 = end).</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>The common part of the Begin methods: gets or adds the tween and restarts it, as NGUI does.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp._factor = 0f;
        comp._direction = 1f;
        comp.duration = duration;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }

    /// <summary>Ends a Begin with no duration at once: the end value, and the tween off.</summary>
    protected void FinishAtOnce()
    {
        _factor = 1f;
        OnUpdate(1f, true);
        enabled = false;
    }
}
