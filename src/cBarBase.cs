using UnityEngine;

/// <summary>
/// Base of the flipper bars. A touch swings the bar up about its pivot and back down; the bars
/// hit only while it rises (UP). cNomalBar and cSwordBar have no Update, so the base drives the
/// swing; cSpikyBar and cLightningBar call it from their own.
/// </summary>
public class cBarBase : MonoBehaviour
{
    public _eBarState _state;
    public BARTYPE _type;
    /// <summary>
    /// Top of the swing in degrees, and how fast it swings (degrees per second).
    /// </summary>
    public float _upAngle = 40f;
    public float _swingSpeed = 400f;

    protected AudioSource _audio;
    protected AudioClip[] _clip;
    protected Transform _pivot;
    protected Rigidbody2D _rigidbody;
    protected _eBarSkillState _skillstate;

    private float _angle;

    void Update()
    {
        _Animation();
    }

    /// <summary>
    /// The pivot is the bar's first child; clip 0 is the swing, clip 1 the hit.
    /// </summary>
    public virtual void _Init()
    {
        _audio = GetComponent<AudioSource>();
        _rigidbody = GetComponent<Rigidbody2D>();
        _pivot = transform.GetChild(0);
        _clip = new AudioClip[] { Resources.Load<AudioClip>("Sound/Bar_Swing"), Resources.Load<AudioClip>("Sound/Bar_Hit") };
        _state = _eBarState.IDLE;
    }

    /// <summary>
    /// UP turns the bar to _upAngle, then DOWN turns it back to rest and IDLE; the left bar turns
    /// anticlockwise, the right one clockwise.
    /// </summary>
    public virtual void _Animation()
    {
        switch (_state)
        {
            case _eBarState.UP:
                _angle += _swingSpeed * Time.deltaTime;
                if (_angle >= _upAngle)
                {
                    _angle = _upAngle;
                    _state = _eBarState.DOWN;
                }
                break;
            case _eBarState.DOWN:
                _angle -= _swingSpeed * 0.5f * Time.deltaTime;
                if (_angle <= 0f)
                {
                    _angle = 0f;
                    _state = _eBarState.IDLE;
                }
                break;
        }
        _rigidbody.rotation = _type == BARTYPE.LEFT ? _angle : -_angle;
        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, _rigidbody.rotation));
    }

    /// <summary>
    /// Called right after the touch set UP: plays the swing, which _Animation then runs.
    /// </summary>
    public void _TouchBar()
    {
        _audio.PlayOneShot(_clip[0]);
    }
}
