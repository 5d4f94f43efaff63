/*
 * Button that empties the popup stack, stores its rule as cRoot's scene to load, and loads scene
 * 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cMiniGame : cButtonPress {

    public _eGameRule _rule;
    void OnClick()
    {
        cPopupAndBackKey._GetInst()._stackObject.Clear();
        cRoot._GetInst()._loadScene = _rule;
        SceneManager.LoadScene(1);
    }
}
