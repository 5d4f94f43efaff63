/*
 * Defence mini-game trigger: a MiniGame_Layer object with cDefenceBall that enters is hidden, and
 * _EndGame is called.
 */
using UnityEngine;

public class cDefenceBallOut : MonoBehaviour
{
    private GameObject _ball;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("MiniGame_Layer"))
        {
            if (other.gameObject.GetComponent<cDefenceBall>())
            {
                other.gameObject.SetActive(false);
                cDefenceGame._GetInst()._EndGame();
            }
        }
    }
}
