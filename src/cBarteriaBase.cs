using UnityEngine;

public class cBaseType
{
    /// <summary>
    /// eBarteriaNUMBER가 입력해주는 값입니다.
    /// 이 값은 해당되는 몬스터의 백분율을 지정해줍니다.
    /// </summary>
    public eBarteriaNUMBER _monsterNum;
    /// <summary>
    /// _cumulative is kept next to _percent, presumably a running total for picking by percentage.
    /// </summary>
    public float _percent;
    public float _cumulative;
}

[System.Serializable]
public class cStageType
{
    public string _name = string.Empty; //stagetype의 이름을 정의해줄 수 있습니다.
    public virtual void _Debug()
    {
        
    }
}

public class cAppear : cStageType
{
    public eBarteriaShow _show;
    public uint _appearCount;
    public override void _Debug()
    {
    }
}
public class cIfTime : cStageType
{
    public float _iftime;
    public override void _Debug()
    {
    }
}
public class cIfNextRound : cStageType
{
    /// <summary>
    /// Zero by default, so an unset entry waits on round 0.
    /// </summary>
    public uint _ifNextRound = 0;

    public override void _Debug()
    {
    }
}
public class cWarning : cStageType
{
    public override void _Debug()
    {
    }
}
public class cFinal : cStageType
{
    public override void _Debug()
    {
    }
}
public class cSpecial : cStageType
{
    public eBarteriaNUMBER _number;
    public override void _Debug()
    {
    }
}
