/*
 * Keeps a scene-wide instance that fills a 20-slot array with inactive copies of _skillCoin in
 * Start. It then lends out the first inactive copy and can deactivate every active copy at once.
 */
using UnityEngine;

//설명 : gold 스킬을 사용할 떄 gold 스킬을 생성하는 구역의 메니저입니다 ///

public class cSkillCoinManager : MonoBehaviour {

    public static cSkillCoinManager _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cSkillCoinManager)) as cSkillCoinManager;
        }
        return _inst;
    }

    void Awake()
    {
        _inst = this;
    }

    void Start()
    {
        for(int i = 0; i < _CoinObj.Length; i++)
        {
            GameObject obj = Instantiate(_skillCoin, transform);
            obj.SetActive(false);
            _CoinObj[i] = obj;
        }
    }

    public GameObject _GetSkill()
    {
        // Scans in array order and returns the first object not active in the hierarchy; returns
        // null when all 20 are in use, so callers must check the result.
        for (int i = 0; i < _CoinObj.Length; i++)
        {
            if(_CoinObj[i].activeInHierarchy == false)
            {
                return _CoinObj[i];
            }
        }

        return null;
    }

    public void _AllDie()
    {
        for(int i = 0; i < _CoinObj.Length; i ++)
        {
            if(_CoinObj[i].activeInHierarchy)
            {
                _CoinObj[i].SetActive(false);
            }    
        }
    }

    public GameObject _skillCoin;

    private GameObject[] _CoinObj = new GameObject[20];
    private static cSkillCoinManager _inst = null;
}
