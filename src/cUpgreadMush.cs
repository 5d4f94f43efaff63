/// <summary>
/// One row of a card's upgrade table.
/// </summary>
public class cUpgreadMush
{
    public cUpgreadMush(float skillvalue, int installIf, float delay)
    {
        _skillvalue = skillvalue;
        _installIf = installIf;
        _delay = delay;
    }

    public float _skillvalue;
    public int _installIf;
    public float _delay;
}
