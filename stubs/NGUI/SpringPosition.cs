// Stand-in for NGUI's SpringPosition: eases transform.localPosition to a target, then turns off.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    // Each frame covers strength * deltaTime of the way left (all of it at most); within 0.1 it arrives.
    private void Update()
    {
        transform.localPosition = Step(transform.localPosition, target, strength, out bool arrived);
        if (arrived) enabled = false;
    }

    /// <summary>One frame of the spring from a point toward the target (SpringPanel moves the same way).</summary>
    internal static Vector3 Step(Vector3 from, Vector3 target, float strength, out bool arrived)
    {
        float step = strength * Time.deltaTime;
        if (step > 1f) step = 1f;
        Vector3 after = from + (target - from) * step;
        Vector3 left = target - after;
        arrived = left.x * left.x + left.y * left.y + left.z * left.z < 0.01f;
        return arrived ? target : after;
    }
}
