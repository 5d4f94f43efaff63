/*
 * A battle deck slot that can be bought. _Init shows its gold price and registers a coin-priced
 * label with the main scene. Tapping the slot opens a buy popup, or a go-to-gold-shop popup when
 * coins are short.
 */
using UnityEngine;

public class cBattleDeckPlace : MonoBehaviour
{

    public GameObject[] _obj;//_obj[0]은 최초 비활성화 , _obj[1]은 구매후 활성화
    public int _index;
    public int _gold;
    public cManagerMainScene.cLabel _clabel;
    public UILabel _Labelgold;

    public void _Init()
    {
        _Labelgold.text = _gold.ToString();
        // The locked and unlocked objects are passed by ref with the price and coin currency, and
        // _Update runs once before the label joins the scene list.
        _clabel = new cManagerMainScene.cLabel(_gold, _eMoney.Momey, new cManagerMainScene.cButtons(ref _obj[0], ref _obj[1]));
        _clabel._Update();
        cManagerMainScene._GetInst()._listLabel.Add(_clabel);//라벨 등록        

    }
    private void OnClick()
    {
        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        }
        // Taps are ignored while the mushroom window's _isenter flag is set. The coin check uses
        // >=, so having exactly _gold coins is enough.
        if (!cManagerMainScene._GetInst()._mushroomWindow._isenter)
        {
            if (cRoot._GetInst()._totalCoin >= _gold)//만약 골드가 충분하다면
            {
                GameObject BattleDeckbuy = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._popupBattleDeckBuy, cManagerMainScene._GetInst()._mushroomWindow.transform);
                cPopupAndBackKey._GetInst()._stackObject.Push(BattleDeckbuy);
                BattleDeckbuy.GetComponent<cPopupBattleDeckBuy>()._Init(this);
            }
            else//아니라면
            {
                cManagerMainScene._GetInst()._shopManager._CreatePopupGoGold(cManagerMainScene._GetInst()._mushroomWindow.transform);
            }
        }
    }
}
