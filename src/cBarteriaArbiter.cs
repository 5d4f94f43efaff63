/// <summary>
/// The arbiter bacterium, which hides the bacteria near it: the cSkillArbiter trigger on its child
/// does the hiding, and it moves as the base does.
/// </summary>
public class cBarteriaArbiter : cBarteriaBase
{
}
