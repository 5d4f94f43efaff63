// Stand-in for NGUI's UITweener: moves a value from its start to its end over game time, once, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>Kept as set; the stand-in moves the value evenly over the duration.</summary>
    public AnimationCurve animationCurve;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float _factor;

    /// <summary>How far the tween has gone, 0 to 1.</summary>
    public float tweenFactor
    {
        get { return _factor; }
        set { _factor = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    private void Update()
    {
        _factor += duration <= 0f ? 1f : Time.deltaTime / duration;
        if (_factor >= 1f)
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

    /// <summary>Back to the start value; the tween plays again while enabled.</summary>
    public void ResetToBeginning()
    {
        _factor = 0f;
        OnUpdate(0f, false);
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
