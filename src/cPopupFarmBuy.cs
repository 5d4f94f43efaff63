/*
 * Purchase prompt for a farm: _Init shows the currency icon and the farm's price, and _Buy asks
 * the farm to buy itself, closing the prompt whatever the result.
 */
using UnityEngine;

public class cPopupFarmBuy : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _labelMoney;

    private cFarm _farm;

    public void _Init(cFarm farm)
    {
        _farm = farm;

        // Other currency values leave the prefab's icon unchanged.
        switch (_farm._money)
        {
            case _eMoney.Momey:
                _icon.spriteName = "Gold";
                break;
            case _eMoney.Ruby:
                _icon.spriteName = "Ruby";
                break;
            default:
                break;
        }

        _labelMoney.text = farm._needMoney.ToString();
    }

    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Pops and destroys the top of the back-key stack, where cFarmManager pushed this popup;
        // with an empty stack the popup destroys itself.
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    public void _Buy()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_farm._FarmBuy())
        {
            _Close();
        }
        else
        {
            _Close();
        }
    }
}
