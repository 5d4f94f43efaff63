using UnityEngine;

/// <summary>
/// The result popup of a finished part-time job.
/// </summary>
public class cPopupJobCompletion : MonoBehaviour
{
    public void _Init(int gold, int force, cKind._eKindNumber seed)
    {
        throw new System.NotImplementedException();
    }
}
