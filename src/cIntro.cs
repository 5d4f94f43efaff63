/*
 * Runs the intro story. Start hides the skip button on a first viewing, counts an achievement on
 * later viewings, records that the intro was seen and sets the main scene as the next target. Each
 * _ChangeLabel call shows the next caption, and _ChangeScene loads build index 1.
 */
using UnityEngine;

public class cIntro : MonoBehaviour {
    private int _index;
    public UILabel _label;
    public GameObject _Button_Skip;

    private void Start()
    {
        string key = _eDateKey.Intro.ToString();

        // GetString returns an empty string for a missing key, so empty means the intro was never
        // seen.
        if (PlayerPrefs.GetString(key) == string.Empty)
        {
            _Button_Skip.SetActive(false);
        }
        else
        {
            cRoot._GetInst()._listAch[13]._AddCount();
        }

        // Written after the check, so only later launches see the flag.
        PlayerPrefs.SetString(key, "true");

        cRoot._GetInst()._loadScene = _eGameRule.MainScene;
    }

    public void _ChangeScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }

    public void _ChangeLabel()
    {
        // _index starts at 0, so the first call shows case 0; after eight calls, further calls
        // only increment it.
        switch (_index)
        {
            case 0:
                _label.text = "깊은 산속에 버섯이 모여\n사는 행복한 마을이 있었다네.";
                _label.transform.localPosition = new Vector2(0.5f, 0.5f);
                _label.transform.localPosition = new Vector2(5f,5f);
                break;
            case 1:
                _label.text = "어느 날부터 마을 외곽에서\n고약한 냄새가 나기 시작했지.";
                break;
            case 2:
                _label.text = "별일 아닐 것으로 생각했지만, 알고 보니\n끔찍하게 생긴 박테리아가 파이프를\n통해 버섯마을을 오염시키고 있었지.";
                break;
            case 3:
                _label.text = "박테리아는 모든 세상을 오염시키려는\n사악한 계획을 꾸미고 있었던 거야.";
                break;
            case 4:
                _label.text = "아름다웠던 강은 썩은 보라색으로 변하고,";
                break;
            case 5:
                _label.text = "계속 오염 지역이 넓어지면서 버섯마을과\n모든 생물이 살기 힘든 숲이 되어버렸지.";
                break;
            case 6:
                _label.text = "박테리아는 산 정상에\n거대한 박테리아 공장을 만들고,\n그곳에서 계속 새로운 박테리아를\n생산해서 오염지역을 넓히고 있어.";
                // The parent background grows by 50 for this four-line caption and shrinks back on
                // the next call.
                _label.parent.GetComponent<UI2DSprite>().height += 50;
                break;
            case 7:
                _label.text = "도움이 필요하네.\n부디 버섯마을을 지켜주게. ";
                _label.parent.GetComponent<UI2DSprite>().height -= 50;
                break;
        }
        _index++;
    }
}
