/*
 * Holds the gold, gem and _pice requirement for one upgrade level.
 */
using UnityEngine;

public class cBuildUP  {

	public int _NeedGold;
	public int _NeedGem;
	public int _pice;

	public cBuildUP(int gold, int gem, int pice)
	{
		_NeedGold = gold;
		_NeedGem = gem;
		_pice = pice;
	}
}
