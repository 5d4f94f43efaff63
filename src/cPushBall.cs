/*
 * Bouncer that sets a hitting mini-game ball's speed to _bouncePower, 30 by default, keeping its
 * direction.
 */
using UnityEngine;

public class cPushBall : MonoBehaviour
{
    public int _bouncePower = 30;

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("MiniGame_Layer"))
        {
            other.gameObject.GetComponent<cBall>()._AddPorce(_bouncePower);
        }
    }
}
