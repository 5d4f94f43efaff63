/// <summary>
/// Sets up the Normal-class Wind card. The constructor runs this override, which fills the prefabs,
/// sprite names, upgrade table and number, then calls the base.
/// </summary>
public class cWindInfo : cCharacterInfoBase
{
		public cWindInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Normal;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// When i is 0, the path is "Players/prefabs/unit_03_01". Sprite names follow as "3-1"
		// through "3-4".
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_03_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "3-", (i+1).ToString()));
                
                // The first argument rises by 10, from 220 to 300. The second stays 2. The third
                // drops 20, 16, 12, changing every three entries.
                _upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(220F,2,20F),
		      new cUpgreadMush(230F,2,20F),
		      new cUpgreadMush(240F,2,20F),
		      new cUpgreadMush(250F,2,16F),
		      new cUpgreadMush(260F,2,16F),
		      new cUpgreadMush(270F,2,16F),
		      new cUpgreadMush(280F,2,12F),
		      new cUpgreadMush(290F,2,12F),
		      new cUpgreadMush(300F,2,12F),
        	};
                 
                _number = _eMushRoomNUMBER.Wind;
		// The base call runs after every field above is set.
		base._Initialization();
	}
}
