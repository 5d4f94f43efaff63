/// <summary>
/// The arbiter bacterium, which hides the bacteria near it.
/// </summary>
public class cBarteriaArbiter : cBarteriaBase
{
}
