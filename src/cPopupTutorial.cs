using UnityEngine;

/// <summary>
/// The popup that shows a tutorial tip.
/// </summary>
public class cPopupTutorial : MonoBehaviour
{
    public UILabel _labelstate;
    public cTutorialSub _tutorialsub;
    public cTutorialBase _tutorialbase;

    /// <summary>
    /// Close button. The marker was already taken out of the list when the popup opened, so its
    /// place is saved as seen once no marker of that place is left. In the stage each closed tip
    /// moves the walkthrough on a step. Then the helper takes taps again.
    /// </summary>
    public void _Close()
    {
        bool _left = false;
        for (int i = 0; i < _tutorialsub._tutorial._list.Count; i++)
        {
            if (_tutorialsub._tutorial._list[i]._place == _tutorialbase._place)
            {
                _left = true;
            }
        }
        if (!_left)
        {
            _tutorialbase._KeyClear();
        }

        if (cMainGame._GetInst() != null)
        {
            _tutorialsub._tutorial._NextStep();
        }
        _tutorialsub.enabled = true;
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
