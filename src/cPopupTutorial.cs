using UnityEngine;

/// <summary>
/// The popup that shows a tutorial tip.
/// </summary>
public class cPopupTutorial : MonoBehaviour
{
    public UILabel _labelstate;
    public cTutorialSub _tutorialsub;
    public cTutorialBase _tutorialbase;
}
