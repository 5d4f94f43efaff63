using UnityEngine;

/// <summary>
/// The result popup of a finished part-time job: it shows the pay and grants it.
/// </summary>
public class cPopupJobCompletion : MonoBehaviour
{
    public UILabel _LabelGold;
    public UILabel _LabelForce;
    public UISprite _SpriteKind;

    /// <summary>
    /// The pay is granted as soon as it is shown, since the job's end time is already cleared;
    /// closing only removes the popup.
    /// </summary>
    public void _Init(int gold, int force, cKind._eKindNumber seed)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_GetItem);
        _LabelGold.text = gold.ToString();
        _LabelForce.text = force.ToString();
        // The spore grades use the farm icons Farm_7 to Farm_10, as the stage rewards do.
        switch (seed)
        {
            case cKind._eKindNumber.LowClass: _SpriteKind.spriteName = "Farm_7"; break;
            case cKind._eKindNumber.MiddleClass: _SpriteKind.spriteName = "Farm_8"; break;
            case cKind._eKindNumber.UpperClass: _SpriteKind.spriteName = "Farm_9"; break;
            case cKind._eKindNumber.Special: _SpriteKind.spriteName = "Farm_10"; break;
        }

        cRoot._GetInst()._SetCoin(gold);
        cRoot._GetInst()._SetForce(force);
        cManagerMainScene._GetInst()._farmManager._lisfkind[(int)seed]._AddKind();
    }

    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
