using UnityEngine;

/// <summary>
/// A shot with its collider switched off. The collider turns on once it nears layer 16 or a wall
/// above it, or has flown for one second.
/// </summary>
public class cSkill2 : MonoBehaviour
{
    CircleCollider2D _collider;
    Rigidbody2D _rigidbody;
    float _time;
    // Use this for initialization
    void Start()
    {
        _collider = GetComponent<CircleCollider2D>();
        _collider.enabled = false;
        _rigidbody = GetComponent<Rigidbody2D>();
        // A small random sideways part spreads the shots. For example, x 0.1 gives a velocity of
        // (2.5, 25).
        _rigidbody.velocity = new Vector2(Random.Range(-0.1f, 0.1f), 1) * 25;
    }
    // Update is called once per frame
    void Update()
    {
        // The cast starts at localPosition, which matches the world position only while the object
        // has no parent. It finds the walls too, as no wall collision comes while the collider is off.
        RaycastHit2D hit = Physics2D.Raycast(transform.localPosition, Vector2.up, 500f, (1 << 16) | (1 << LayerMask.NameToLayer("Wall_Layer")));
        if (hit.collider != null)
        {
            if (hit.distance < 0.5f)
            {
                _collider.enabled = true;
            }
        }
        _time += Time.deltaTime;
        if (_time > 1f)
        {
            _collider.enabled = true;
            // This destroys only this script, so the object and its enabled collider remain.
            Destroy(this);
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _collider.enabled = true;
            Destroy(this);
        }
    }
}
