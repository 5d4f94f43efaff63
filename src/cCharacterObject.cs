using UnityEngine;

/// <summary>
/// Base of the mushroom units on the board. Each unit declares its own Start and Update, which
/// call the hooks below.
/// </summary>
public class cCharacterObject : MonoBehaviour
{
    public _eMushRoomState _state;

    protected Animator _animator;
    protected AudioSource _sound;
    protected float _delay;
    protected float _skillvalue;
    protected string _idleanimation;

    public virtual void _Init()
    {
    }

    public virtual void _VirtualAnimation()
    {
    }

    public virtual void _Delete()
    {
    }
}
