// Stand-in for NGUI's SpringPanel: eases a scroll view (its object and its panel's clip offset) to a target, then turns off.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    /// <summary>Gets or adds the spring on the scroll view's object and sets it moving to pos.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    // Each frame covers strength * deltaTime of the way left (all of it at most); within 0.1 it arrives.
    private void Update()
    {
        Vector3 before = transform.localPosition;
        float step = strength * Time.deltaTime;
        if (step > 1f) step = 1f;
        Vector3 after = before + (target - before) * step;
        Vector3 left = target - after;
        bool arrived = left.x * left.x + left.y * left.y + left.z * left.z < 0.01f;
        if (arrived) after = target;

        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 offset = after - before;
            Vector2 co = panel.clipOffset;
            panel.clipOffset = new Vector2(co.x - offset.x, co.y - offset.y);
        }
        if (arrived) enabled = false;
    }
}
