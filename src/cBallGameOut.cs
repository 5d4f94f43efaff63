/*
 * Ends the ball mini-game when a MiniGame_Layer object enters: hides the object, calls _EndGame
 * and deactivates the game.
 */
using UnityEngine;

public class cBallGameOut : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("MiniGame_Layer"))
        {
            other.gameObject.SetActive(false);
            cBallGame._GetInst()._EndGame();
            cBallGame._GetInst().gameObject.SetActive(false);
        }
    }
}
