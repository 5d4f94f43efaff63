using UnityEngine;

/// <summary>
/// One mushroom choice of the place menu.
/// </summary>
public class cUISlot : MonoBehaviour
{
    public void _TestTutorial()
    {
        throw new System.NotImplementedException();
    }
}
