/*
 * Bumper in the ball mini-game: a MiniGame_Layer object that hits it has its speed set to 15,
 * keeping its direction, and the _isattack trigger fires.
 */
using UnityEngine;

public class cBlockObject : MonoBehaviour
{
    private Animator _animator;

    // Start is called before the first frame update
    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("MiniGame_Layer"))
        {
            other.gameObject.GetComponent<cBall>()._AddPorce(15);
            _animator.SetTrigger("_isattack");
        }
    }
}
