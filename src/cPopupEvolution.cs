/*
 * Popup close handling: the first _Close skips to the effect's last frame, shows the top border
 * and starts a one-second timer. Once that timer has run, a later _Close pops and destroys the top
 * of the popup stack.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class cPopupEvolution : MonoBehaviour
{
    public UIButton _button;
    public GameObject _cardEffect;
    public UI2DSpriteAnimation _effect;
    public GameObject _topBorder;
    public Transform _createtransform;
    private bool _touch;
    public void _ChangeEffect()
    {
        _cardEffect.SetActive(false);
        _effect.gameObject.SetActive(true);
    }
    public void _EffectEnd()
    {
        _topBorder.SetActive(true);
    }
    public void _Close()
    {
        if (_touch == true)
        {
            if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            {
                DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
            }
        }
        // Each call starts another timer, and all of them only ever set _touch to true.
        StartCoroutine(_itorTouchTime());
        _cardEffect.SetActive(false);
        _effect.gameObject.SetActive(true);
        _effect.enabled = false;
        _effect.GetComponent<UI2DSprite>().sprite2D = _effect.frames[_effect.frames.Length - 1];
        _topBorder.SetActive(true);
    }
    private void Update()
    {
        // The top border also appears when the animation reaches frame index 13.
        if (_effect.frameIndex == 13)
        {
            _EffectEnd();
        }
    }
    IEnumerator _itorTouchTime()
    {
        yield return new WaitForSeconds(1f);
        _touch = true;
    }
}
