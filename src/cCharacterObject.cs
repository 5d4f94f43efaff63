using UnityEngine;

/// <summary>
/// Base of the mushroom units on the board. Each unit declares its own Start and Update, which
/// call the hooks below.
/// </summary>
public class cCharacterObject : MonoBehaviour
{
    public _eMushRoomState _state;
    // The card this unit is, set on its prefab; its level gives the skill value and the delay.
    public _eMushRoomNUMBER _number;

    protected Animator _animator;
    protected AudioSource _sound;
    protected float _delay;
    protected float _skillvalue;
    protected string _idleanimation;

    public virtual void _Init()
    {
        _animator = GetComponent<Animator>();
        _sound = GetComponent<AudioSource>();
        _idleanimation = "_isidle";

        // Read at placement, so a unit placed after an upgrade gets the new level's values.
        cCharacterInfoBase info = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_number);
        _skillvalue = info._GetSkillValue();
        _delay = info._GetDelay();

        _state = _eMushRoomState.Idle;
    }

    public virtual void _VirtualAnimation()
    {
    }

    /// <summary>
    /// Called when the unit leaves its tile; units that keep a piece outside themselves hide it.
    /// </summary>
    public virtual void _Delete()
    {
    }
}
