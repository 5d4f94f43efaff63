/// <summary>
/// Sets up the Poison card, the Rare one here. Its constructor runs this override, which fills the
/// prefab list, the sprite names and the upgrade table, then sets the number and chains to the
/// base.
/// </summary>
public class cPoisonInfo : cCharacterInfoBase
{
	public cPoisonInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Rare;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// When i is 0, the path is "Players/prefabs/unit_21_01".
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_21_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		// This yields "16-1" through "16-4", in the same order as the prefabs.
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "16-", (i+1).ToString()));
                
                // The first argument rises by 3, from 15 to 39. The second steps 2, 3, 4 every
                // three entries. The third is always 3.
                _upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(15F,2,3F),
		      new cUpgreadMush(18F,2,3F),
		      new cUpgreadMush(21F,2,3F),
		      new cUpgreadMush(24F,3,3F),
		      new cUpgreadMush(27F,3,3F),
		      new cUpgreadMush(30F,3,3F),
		      new cUpgreadMush(33F,4,3F),
		      new cUpgreadMush(36F,4,3F),
		      new cUpgreadMush(39F,4,3F),
        	};
                 
                _number = _eMushRoomNUMBER.Poison;
		// The base call comes after every field above is assigned.
		base._Initialization();
	}
       
}
