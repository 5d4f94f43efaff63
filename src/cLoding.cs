/*
 * Loading screen: shows a random tip, restores normal time scale, and after one second loads the
 * scene stored in cRoot, or the main scene when no cRoot instance exists.
 */
using UnityEngine;
using System.Collections;

public class cLoding : MonoBehaviour {

    public UILabel _label;

    private void Start()
    {
        _RandTip();

        // WaitForSeconds runs on scaled time, so resetting timeScale before starting the coroutine
        // keeps the one-second wait from stalling if a previous scene left time paused.
        Time.timeScale = 1.0f;

        StartCoroutine(_SceneChange());
    }

    private void _RandTip()
    {
        // Random.Range with ints excludes the upper bound, giving 0 to 12, one value per case.
        switch (Random.Range(0, 13))
        {
            case 0:
                _label.text = "새로 등장한 박테리아는 연구소에서\n자세한 설명을 확인 할 수 있어요.";
                _label.transform.localScale = new Vector2(1.5f, 1.3f);
                break;
            case 1:
                _label.text = "박테리아 중 우리를 도와주는\n착한 박테리아도 있어요.";
                break;
            case 2:
                _label.text = "핫도그 바는 공격력은 없지만\n박테리아의 크기를 키워준답니다.";
                break;
            case 3:
                _label.text = "불꽃 배트의 끝에 맞았을 때,\n화끈한 박테리아 홈런을 볼 수 있어요.";
                break;
            case 4:
                _label.text = "충돌 공격 타입은 박테리아와\n직접 충돌하여 공격합니다.";
                break;
            case 5:
                _label.text = "이동 방해 타입은 박테리아의\n이동을 방해 해서 바 수비를 도와줍니다.";
                break;
            case 6:
                _label.text = "범위 공격 타입은 주변에 있는\n박테리아를 동시에 공격합니다.";
                break;
            case 7:
                _label.text = "물방울 버섯은 박테리아의 크기를\n키우는 특수한 능력이 있습니다.";
                break;
            case 8:
                _label.text = "폭발 버섯은 설치하고 잠시 후 터지며\n공격하는 소모성 버섯입니다.";
                break;
            case 9:
                _label.text = "원거리 공격 타입은 멀리 떨어져 있는\n박테리아를 공격하는 원거리 공격수입니다.";
                break;
            case 10:
                _label.text = "최상급 포자에서 유니크 등급의\n버섯을 1종류 얻을 수 있습니다.";
                break;
            case 11:
                _label.text = "아르바이트에 지정 버섯을 보내면\n추가 골드를 획득 할 수 있어요.";
                break;
            case 12:
                _label.text = "꽝 없는 뽑기를 하셨나요?\n매일 3번의 기회가 제공됩니다.";
                break;
        }
    }

    private IEnumerator _SceneChange()
    {
        yield return new WaitForSeconds(1f);
        if (cRoot._GetInst() != null)
        {
            // The popup stack is cleared before the scene changes, so entries from the old scene
            // are not carried over.
            if (cPopupAndBackKey._GetInst() != null)
                cPopupAndBackKey._GetInst()._stackObject.Clear();

            // The scene enum's integer value is used as the build index.
            UnityEngine.SceneManagement.SceneManager.LoadScene((int)cRoot._GetInst()._loadScene);
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene((int)_eGameRule.MainScene);
        }
    }
}
