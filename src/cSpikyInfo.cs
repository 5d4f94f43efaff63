/// <summary>
/// Sets up the Normal-class Spiky card. The constructor fills the four prefabs, four sprite names,
/// nine upgrade entries and the number, then calls the base initialization.
/// </summary>
public class cSpikyInfo : cCharacterInfoBase
{
	public cSpikyInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Normal;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// When i is 3, the path is "Players/prefabs/unit_07_04".
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_07_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "7-", (i+1).ToString()));
                
                // The first argument grows by 2, then by 3, then by 4: 6, 8, 10, 13, 16, 19, 23,
                // 27, 31. The second is fixed at 2 and the third at 3.
                _upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(6F,2,3F),
		      new cUpgreadMush(8F,2,3F),
		      new cUpgreadMush(10F,2,3F),
		      new cUpgreadMush(13F,2,3F),
		      new cUpgreadMush(16F,2,3F),
		      new cUpgreadMush(19F,2,3F),
		      new cUpgreadMush(23F,2,3F),
		      new cUpgreadMush(27F,2,3F),
		      new cUpgreadMush(31F,2,3F),
        	};
                 
                _number = _eMushRoomNUMBER.Spiky;
		// The base initialization is called last, once the fields above are set.
		base._Initialization();
	}
}
