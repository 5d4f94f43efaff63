using UnityEngine;

/// <summary>
/// Base of the flipper bars.
/// </summary>
public class cBarBase : MonoBehaviour
{
    public _eBarState _state;
    public BARTYPE _type;

    protected AudioSource _audio;
    protected AudioClip[] _clip;
    protected Transform _pivot;
    protected Rigidbody2D _rigidbody;
    protected _eBarSkillState _skillstate;

    public virtual void _Init()
    {
    }

    public virtual void _Animation()
    {
    }

    public void _TouchBar()
    {
        throw new System.NotImplementedException();
    }
}
