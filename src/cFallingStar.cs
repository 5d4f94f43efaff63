/*
 * Carries a ball along a tweened path and releases it at the end. _TweenSetting must run first,
 * because it sets the path, the rotation and the warning marker that _GetObject activates.
 * _GetObject parks the ball under this object with its collider off. _TweenEnd frees the ball at
 * speed 15 along the path, shakes the screen, plays a sound, shows the effect, detaches the smoke,
 * destroys the warning and hides this object.
 */
using UnityEngine;

public class cFallingStar : MonoBehaviour
{
    public TweenPosition _tweenpos;

    public GameObject _smoke;

    public GameObject _warning;

    private CircleCollider2D _ball;

    private GameObject _effect;

    private Vector2 _normalized = Vector2.zero;

    public void _TweenEnd()
    {
        cBallGame._GetInst()._ShakeStart();
        _ball.enabled = true;
        _ball.transform.parent = null;
        _ball.gameObject.GetComponent<Rigidbody2D>().simulated = true;
        _ball.gameObject.GetComponent<Rigidbody2D>().velocity = _normalized * 15.0f;
        cBallGame._GetInst()._soundManager._GetSound().PlayOneShot(cBallGame._GetInst()._soundManager._BacInPipeOut());
        _effect.transform.position = gameObject.transform.position;
        _effect.SetActive(true);
        _smoke.transform.parent = null;
        Destroy(_warning);
        gameObject.SetActive(false);
    }

    public void _TweenSetting(Vector2 start, Vector2 end, GameObject warning)
    {
        transform.position = start;
        _tweenpos.ResetToBeginning();
        _tweenpos.from = start;
        _tweenpos.to = end;
        _tweenpos.enabled = true;
        Vector2 direction = end - start;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, -Mathf.Atan2(direction.normalized.x, direction.normalized.y) * Mathf.Rad2Deg));
        // Stored as the release direction. A start of (0,10) and an end of (0,0) give (0,-1).
        _normalized = direction.normalized;
        warning.transform.position = end;
        _warning = warning;
    }

    public void _GetObject(GameObject ball, GameObject effect)
    {
        _ball = ball.GetComponent<CircleCollider2D>();
        _ball.enabled = false;
        _ball.transform.parent = transform;
        _ball.transform.localPosition = Vector3.zero;
        _effect = effect;
        _effect.SetActive(false);
        _warning.SetActive(true);
    }
}
