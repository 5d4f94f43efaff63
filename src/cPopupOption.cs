/*
 * Loads the scene at build index 6 from the option popup's button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cPopupOption : MonoBehaviour
{
    public void _Button_ReShowIntro()
    {
        SceneManager.LoadScene(6);
    }
}
