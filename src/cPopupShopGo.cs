/*
 * Popup button that removes the topmost popup from the shared back-key stack when one exists,
 * switches to the gold shop, and then closes itself.
 */
using UnityEngine;

public class cPopupShopGo : MonoBehaviour {
    /*************************/
    /* Public Methods */
    /* @Name */
    public void _Close() {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }

    public void _Click() {
        if(cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());


        cManagerMainScene._GetInst()._ButtonMoveShopGold();
        _Close();
    }
}
