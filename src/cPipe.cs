using UnityEngine;

/// <summary>
/// A pipe the bacteria fall from.
/// </summary>
public class cPipe : MonoBehaviour
{
    public void _StartSound()
    {
        throw new System.NotImplementedException();
    }

    public Animator _GetAnimator()
    {
        return GetComponent<Animator>();
    }
}
