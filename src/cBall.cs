/*
 * Keeps a mini-game ball bouncing off walls. Each physics step records the velocity and halves it
 * once it reaches 40. A wall hit reflects that recorded velocity off the wall's side, keeps the
 * speed the ball has after contact, and plays a hit sound that gets quieter as the speed drops.
 */
using UnityEngine;


public class cBall : MonoBehaviour
{
    private Rigidbody2D _rigidbody;

    public Vector3 reflectVector;

    private AudioSource _sound;

    /// <summary>
    /// Velocity from the last FixedUpdate, so the wall reflection uses the direction the ball had
    /// before the contact.
    /// </summary>
    protected Vector3 _velocity = Vector2.zero;

    // Start is called before the first frame update
    void Start()
    {
        _rigidbody = gameObject.GetComponent<Rigidbody2D>();
        _sound = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        _velocity = _rigidbody.velocity;
        if (_rigidbody.velocity.magnitude >= 40)
        {
            // Runs once per step, so a speed of 90 becomes 45 and then 22.5 over two steps.
            _rigidbody.velocity /= 2;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
        }
    }

    public void _ReflectWall(cWall wall)
    {
        switch (wall._ewall)
        {
            case eWall.L:
                {
                    reflectVector = Vector3.Reflect(_velocity, Vector2.right);
                }
                break;

            case eWall.R:
                {
                    // Flipping the normal's sign does not change the reflection, so L and R both
                    // flip only x.
                    reflectVector = Vector3.Reflect(_velocity, Vector2.left);
                }
                break;

            case eWall.D:
                {
                    reflectVector = Vector3.Reflect(_velocity, Vector2.down);
                }
                break;

            default:
                {
                    // Other walls keep the velocity from after the contact, which _ReflectAddPorce
                    // only rescales.
                    reflectVector = _rigidbody.velocity;
                }
                break;
        }
    }

    public void _ReflectAddPorce(float power)
    {
        _rigidbody.velocity = (Vector2)reflectVector.normalized * power;
        _sound.volume = 1.0f;
        // The bands use squared speed. A speed of 12 squares to 144 and gives 0.7. Squares of
        // exactly 60 or 120, or 200 and above, keep 1.0.
        if (_rigidbody.velocity.sqrMagnitude > 120 && _rigidbody.velocity.sqrMagnitude < 200)
        {
            _sound.volume = 0.7f;
        }
        else if (_rigidbody.velocity.sqrMagnitude > 60 && _rigidbody.velocity.sqrMagnitude < 120)
        {
            _sound.volume = 0.4f;
        }
        else if (_rigidbody.velocity.sqrMagnitude < 60)
        {
            _sound.volume = 0.2f;
        }
        _sound.PlayOneShot(cBallGame._GetInst()._soundManager._Bac_Coll);
    }

    public void _AddPorce(float power)
    {
        _rigidbody.velocity = _rigidbody.velocity.normalized * power;
    }

    public AudioSource _GetAudio()
    {
        return _sound;
    }
}
