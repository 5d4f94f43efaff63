/*
 * Draws an editor sphere of radius _rad in the chosen colour at this object and, when _drawEnd is
 * set, a debug line to it.
 */
using UnityEngine;

public class cGizmos : MonoBehaviour {
    public Transform _drawEnd;
    public Color color;
    public float _rad = 0.1f;
    private void OnDrawGizmos()
    {
        Gizmos.color = color;
        Gizmos.DrawSphere(transform.position, _rad);
        if (_drawEnd != null)
        {
            Debug.DrawLine(transform.position, _drawEnd.position);
        }
    }
}
