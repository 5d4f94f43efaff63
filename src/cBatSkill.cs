/*
 * Turns a cBarteriaBase into a fast projectile for 1.5 seconds. Start sets its speed to 25, turns
 * its collider off, raises its sorting order and attaches a pooled effect. FixedUpdate grows the
 * scale toward 3 and turns the effect to face the velocity. Update then returns the effect to the
 * pool, deals 9999 damage, restores the order and collider, and removes this component.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class cBatSkill : MonoBehaviour
{
    private SortingGroup _sorting;

    private CircleCollider2D _collider;

    private const float _size = 3f;

    private float _time;

    private float _lerp;

    private cBarteriaBase _base;

    private GameObject _effect;

    // Start is called before the first frame update
    void Start()
    {
        _sorting = GetComponent<SortingGroup>();
        _sorting.sortingOrder = 5;
        _collider = GetComponent<CircleCollider2D>();
        _base = GetComponent<cBarteriaBase>();
        _collider.enabled = false;
        _base._GetRigidbody().velocity = _base._GetRigidbody().velocity.normalized * 25f;
        _effect = cBatEffectContainer._GetInst()._GetEffect();
        // With all 15 pooled effects in use, this home run flies without one.
        if (_effect != null)
        {
            _effect.transform.parent = _base.transform;
            _effect.transform.localPosition = Vector2.zero;
            _effect.SetActive(true);
        }
    }

    void FixedUpdate()
    {
        _time += Time.deltaTime;
        // Lerps from the current scale with a growing t, so growth speeds up and the scale reaches
        // exactly 3 once _time hits 1, since Lerp clamps t.
        _lerp = Mathf.Lerp(transform.localScale.x, _size, _time);
        transform.localScale = new Vector3(_lerp, _lerp);
        if (_effect == null)
            return;
        _effect.transform.localScale = new Vector2(1.5f, 1.5f);
        Quaternion temp = Quaternion.LookRotation(_base._GetRigidbody().velocity.normalized);

        // An angle of -atan2(x, y) points the effect's up axis along the velocity. A velocity of
        // (1,0) gives -90 degrees.
        _effect.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -Mathf.Atan2(_base._GetRigidbody().velocity.normalized.x, _base._GetRigidbody().velocity.normalized.y) * Mathf.Rad2Deg));  
    }

    // Update is called once per frame
    void Update()
    {
        if (_time >= 1.5f)
        {
            if (_effect != null)
            {
                _effect.SetActive(false);
                _effect.transform.parent = cBatEffectContainer._GetInst().transform;
                _effect.transform.localScale = new Vector2(1.5f, 1.5f);
            }
            // The CircleCollider2D stays off for the whole flight and is enabled again only after
            // this damage.
            _base._HpDown(9999, _eEffectSTATE.NULL);
            _sorting.sortingOrder = 0;
            _collider.enabled = true;
            Destroy(this);
        }
    }
}
