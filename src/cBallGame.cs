using UnityEngine;

/// <summary>
/// The balloon mini game of scene 4.
/// </summary>
public class cBallGame : MonoBehaviour
{
    public static cBallGame _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cBallGame)) as cBallGame;
        }
        return _inst;
    }

    public int _clearLavel;
    public bool _GameStart;
    public cSoundManager _soundManager;

    public void _StartGame()
    {
        throw new System.NotImplementedException();
    }

    public void _EndGame()
    {
        throw new System.NotImplementedException();
    }

    public void _ShakeStart()
    {
        throw new System.NotImplementedException();
    }

    public void _UISetting(UISprite onegold, UILabel oneLabel, UILabel twoLabel, UISprite threeKin)
    {
        throw new System.NotImplementedException();
    }

    private static cBallGame _inst = null;
}
