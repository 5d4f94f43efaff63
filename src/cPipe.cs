using UnityEngine;

/// <summary>
/// A pipe the bacteria fall from.
/// </summary>
public class cPipe : MonoBehaviour
{
    public void _StartSound()
    {
        GetComponent<AudioSource>().PlayOneShot(cMainGame._GetInst()._ManagerSound._pipeStart);
    }

    public Animator _GetAnimator()
    {
        return GetComponent<Animator>();
    }
}
