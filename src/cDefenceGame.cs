using UnityEngine;

/// <summary>
/// The defence mini game of scene 5.
/// </summary>
public class cDefenceGame : MonoBehaviour
{
    public static cDefenceGame _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cDefenceGame)) as cDefenceGame;
        }
        return _inst;
    }

    public int _clearLavel;

    public void _Start()
    {
        throw new System.NotImplementedException();
    }

    public void _EndGame()
    {
        throw new System.NotImplementedException();
    }

    public void _UISetting(UISprite onegold, UILabel oneLabel, UILabel twoLabel, UISprite threeKin)
    {
        throw new System.NotImplementedException();
    }

    private static cDefenceGame _inst = null;
}
