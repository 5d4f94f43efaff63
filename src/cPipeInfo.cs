/// <summary>
/// Sets up the Pipe card as Normal class: prefabs, sprite names, a nine-entry upgrade table and its
/// number. The constructor calls the override, which calls the base version last.
/// </summary>
public class cPipeInfo : cCharacterInfoBase
{
	public cPipeInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Normal;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// Builds the paths "Players/prefabs/unit_02_01" to "_04". A missing asset still adds null,
		// so the list always has four entries.
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_02_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "2-", (i+1).ToString()));
		// The first argument rises by 5, from 30 to 70. The second goes 2, 3, 4, changing every
		// three entries. The third stays 5.
		_upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(30F,2,5F),
		      new cUpgreadMush(35F,2,5F),
		      new cUpgreadMush(40F,2,5F),
		      new cUpgreadMush(45F,3,5F),
		      new cUpgreadMush(50F,3,5F),
		      new cUpgreadMush(55F,3,5F),
		      new cUpgreadMush(60F,4,5F),
		      new cUpgreadMush(65F,4,5F),
		      new cUpgreadMush(70F,4,5F),
        	};
                 
                _number = _eMushRoomNUMBER.Pipe;
		// This runs only after every field above is set.
		base._Initialization();
	}
}
