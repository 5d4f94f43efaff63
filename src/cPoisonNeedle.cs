/*
 * Moves the poison needle straight up at _speed units per second and hides it after one second or
 * on its first monster hit. A monster it hits gets a cSkillPoison carrying the owning cPoison's
 * damage, unless it already has one.
 */
using UnityEngine;

public class cPoisonNeedle : MonoBehaviour
{
    #region Value
    public float _speed = 7;

    private float _livetime = 1;

    private float _time;

    private Rigidbody2D _rigidbody;

    public cPoison _poison;

    public GameObject _effect;
    #endregion

    #region Function

    /// <summary>
    /// The effect is shown again and the lifetime starts anew on every activation.
    /// </summary>
    void OnEnable()
    {
        _time = 0;
        _effect.SetActive(true);
    }

    void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the needle covers about 7
        // units over its one-second life.
        _rigidbody.MovePosition(_rigidbody.transform.position + Vector3.up * Time.deltaTime * _speed);
    }

    void Update()
    {
        _time += Time.deltaTime;

        if(_time >= _livetime)
        {
            _time = 0;
            gameObject.SetActive(false);
        }
    }
    #endregion
    #region 충돌
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            if (other.GetComponent<cSkillPoison>() == null)
            {
                cSkillPoison skill = other.gameObject.AddComponent(typeof(cSkillPoison)) as cSkillPoison;
                skill._SetDamager(_poison._GetDamager());
            }



            // The needle disappears on any monster hit, whether that monster was already poisoned
            // or not.
            gameObject.SetActive(false);
        }
    }
    #endregion
}
