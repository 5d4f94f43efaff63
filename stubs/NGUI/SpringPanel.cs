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

    // Moves as SpringPosition does, with the panel's clip offset going the other way.
    private void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = SpringPosition.Step(before, target, strength, out bool arrived);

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
