// Stand-in for NGUI's SpringPosition: eases transform.localPosition to a target, then turns off.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    // Each frame covers strength * deltaTime of the way left (all of it at most); within 0.1 it arrives.
    private void Update()
    {
        Vector3 before = transform.localPosition;
        float step = strength * Time.deltaTime;
        if (step > 1f) step = 1f;
        Vector3 after = before + (target - before) * step;
        Vector3 left = target - after;
        if (left.x * left.x + left.y * left.y + left.z * left.z < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
        }
        else
        {
            transform.localPosition = after;
        }
    }
}
