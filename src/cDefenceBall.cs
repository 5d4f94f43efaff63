using UnityEngine;

/// <summary>
/// Marks the ball of the defence mini game.
/// </summary>
public class cDefenceBall : MonoBehaviour
{
}
