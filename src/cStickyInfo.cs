/// <summary>
/// Sets up the Normal-class Sticky card. The constructor loads its prefabs and sprite names, builds
/// nine upgrade entries, sets the number, then calls the base initialization.
/// </summary>
public class cStickyInfo : cCharacterInfoBase
{
	public cStickyInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Normal;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// The paths run "Players/prefabs/unit_05_01" to "_04". The list always gets four adds.
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_05_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "5-", (i+1).ToString()));
                
                // In every entry the first and third arguments are equal. They cycle 10, 8, 6,
                // while the second steps 2, 3, 4 with each new cycle.
                _upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(10F,2,10F),
		      new cUpgreadMush(8F,2,8F),
		      new cUpgreadMush(6F,2,6F),
		      new cUpgreadMush(10F,3,10F),
		      new cUpgreadMush(8F,3,8F),
		      new cUpgreadMush(6F,3,6F),
		      new cUpgreadMush(10F,4,10F),
		      new cUpgreadMush(8F,4,8F),
		      new cUpgreadMush(6F,4,6F),
        	};
                 
                _number = _eMushRoomNUMBER.Sticky;
		// The base call runs last, after every field above is filled.
		base._Initialization();
	}
}
