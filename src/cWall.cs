using UnityEngine;

/// <summary>
/// A wall collider; _ewall picks the reflection normal.
/// </summary>
public class cWall : MonoBehaviour
{
    public eWall _ewall;
}
