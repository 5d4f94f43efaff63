/// <summary>
/// Card data for the WindSpiky unit: Unique class. It uses prefab 19 and sprite prefix "14-".
/// </summary>
public class cWindSpikyInfo : cCharacterInfoBase
{
	/// <summary>
	/// This constructor runs the override below, so every field is set as soon as the object
	/// exists.
	/// </summary>
	public cWindSpikyInfo()
	{
		_Initialization();
	}
	public override void _Initialization()
	{
		_class = _eCardClass.Unique;
		_ObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// The paths run "Players/prefabs/unit_19_01" to "_04". A missing asset adds null, so the
		// count stays four.
		for (int i = 0; i < 4; ++i)
			_ObjectList.Add(UnityEngine.Resources.Load(string.Format("{0}{1}", "Players/prefabs/unit_19_0", (i+1).ToString())) as UnityEngine.GameObject);
		_SpriteName = new System.Collections.Generic.List<string>();
		// The names are "14-1" to "14-4", matching the prefab order.
		for (int i = 0; i < 4; ++i)
			_SpriteName.Add(string.Format("{0}{1}", "14-", (i+1).ToString()));
                
                // The first argument climbs by 4, from 16 to 48. The second is always 1. The third
                // climbs by 10, from 230 to 310.
                _upgreadlist = new cUpgreadMush[9] 
        	{ 
		      new cUpgreadMush(16F,1,230F),
		      new cUpgreadMush(20F,1,240F),
		      new cUpgreadMush(24F,1,250F),
		      new cUpgreadMush(28F,1,260F),
		      new cUpgreadMush(32F,1,270F),
		      new cUpgreadMush(36F,1,280F),
		      new cUpgreadMush(40F,1,290F),
		      new cUpgreadMush(44F,1,300F),
		      new cUpgreadMush(48F,1,310F),
        	};
                 
                _number = _eMushRoomNUMBER.WindSpiky;
		// This is called last, after the class, lists, table and number are assigned.
		base._Initialization();
	}
        
        
}
