/*
 * Fills the achievement popup with one row per entry in cRoot's _listAch, then clears the
 * achievement exclamation markers held by cManagerMainScene; _Close hands the popup back to
 * cPopupAndBackKey.
 */
using UnityEngine;

public class cPopupAchievement : MonoBehaviour
{
    public Transform _scrollview;

    void Start()
    {
        for (int i = 0; i < cRoot._GetInst()._listAch.Count; i++)
        {
            GameObject row = Instantiate(Resources.Load("Prefabs/0.MainScene/Popup/View (1)"), _scrollview.transform) as GameObject;
            row.GetComponent<cAchievement>()._Init(cRoot._GetInst()._listAch[i]);
        }
        // The grid is enabled only after every row exists, so it lays out the full list.
        _scrollview.GetComponent<UIGrid>().enabled = true;


        if (cManagerMainScene._GetInst()._objAchievement.transform.childCount >= 1)
        {
            for (int i = 0; i < cManagerMainScene._GetInst()._listExclamation.Count; i++)
            {
                if (cManagerMainScene._GetInst()._listExclamation[i]._place == _eScenePlace.Achievement)
                {
                    Destroy(cManagerMainScene._GetInst()._listExclamation[i]._GetObj());
                    cManagerMainScene._GetInst()._listExclamation[i] = null;
                    cManagerMainScene._GetInst()._listExclamation.RemoveAt(i);
                    // RemoveAt shifts the next entry into index i, so i is stepped back to check
                    // that entry too.
                    i--;
                }
            }
        }

    }

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
