/// <summary>
/// Skill cycle of the skilled bars.
/// </summary>
public enum _eBarSkillState
{
    NULL,
    Idle,
    Attack,
    Delay,
    Delaying
}
