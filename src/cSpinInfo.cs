/// <summary>
/// Sets up the Normal-class Spin card. The override runs from the constructor and sets the prefabs,
/// sprite names, upgrade table and number before the base call.
/// </summary>
public class cSpinInfo : cCharacterInfoBase
{
	public cSpinInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Normal;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// The paths run "Players/prefabs/unit_04_01" to "_04". A missing prefab adds null.
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_04_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "4-", (i+1).ToString()));
                
                // The first argument goes 30, 34, 40, 46, 52, 58, 66, 74, 82. The second is always
                // 2, and the third is 0 in every entry.
                _upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(30F,2,0F),
		      new cUpgreadMush(34F,2,0F),
		      new cUpgreadMush(40F,2,0F),
		      new cUpgreadMush(46F,2,0F),
		      new cUpgreadMush(52F,2,0F),
		      new cUpgreadMush(58F,2,0F),
		      new cUpgreadMush(66F,2,0F),
		      new cUpgreadMush(74F,2,0F),
		      new cUpgreadMush(82F,2,0F),
        	};
                 
                _number = _eMushRoomNUMBER.Spin;
		// The base call runs after every field above has a value.
		base._Initialization();
	}
}
