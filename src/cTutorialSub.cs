/*
 * Watches for clicks on tutorial markers tagged "ExcObj" and advances the cTutorial they belong
 * to. A 3D raycast from the NGUI camera finds the marker. In the game scene, where cMainGame
 * exists, steps 2 to 11 just remove the marker and call _NextStep. Other steps, and every click in
 * the main scene, open a tip popup and disable this component; the popup gets a reference back to
 * it.
 */
using UnityEngine;

public class cTutorialSub : MonoBehaviour {
    public cTutorial _tutorial;
    Vector2 pos;
    Ray2D ray;
    RaycastHit2D hit;

    void Update() {
        pos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0)) {
            if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
                if (hit.collider.tag == "ExcObj") {
                    if (cMainGame._GetInst() != null) {
                        cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(_tutorial._uitutoclip);
                        
                        // Indexes 2 through 11 skip the popup and move straight to the next step.
                        if(_tutorial._index == 2 || _tutorial._index == 3 || _tutorial._index == 4 || _tutorial._index == 5 || _tutorial._index == 6 || 
                            _tutorial._index == 7 || _tutorial._index == 8 || _tutorial._index == 9 || _tutorial._index == 10 || _tutorial._index == 11) {
                            _tutorial._list.Remove(hit.collider.GetComponent<cTutorialinfo>()._base);
                            DestroyObject(hit.collider.gameObject);
                            _tutorial._NextStep();
                            return;
                        }

                        // The popup is created from the marker's cTutorialBase before that base is
                        // removed from the tutorial list.
                        _CreatePopup(hit.collider.GetComponent<cTutorialinfo>()._base);
                        enabled = false;
                        _tutorial._list.Remove(hit.collider.GetComponent<cTutorialinfo>()._base);
                        DestroyObject(hit.collider.gameObject);
                    } else {
                        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(_tutorial._uitutoclip);
                        _CreatePopup(hit.collider.GetComponent<cTutorialinfo>()._base);
                        _tutorial._list.Remove(hit.collider.GetComponent<cTutorialinfo>()._base);
                        DestroyObject(hit.collider.gameObject);

                        // The main scene also switches NGUI's event type to UI_2D before this
                        // component is disabled.
                        UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
                        enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the tutorial's popup prefab under the step's parent and centres it. It passes in the
    /// tip text and references to this component and the step, then pushes it on the
    /// cPopupAndBackKey stack.
    /// </summary>
    void _CreatePopup(cTutorialBase tutorial) {
        GameObject popup = Instantiate<GameObject>(_tutorial._popupTutorial.gameObject, tutorial._parent);
        popup.GetComponent<cPopupTutorial>()._labelstate.text = tutorial._tip;
        popup.GetComponent<cPopupTutorial>()._tutorialsub = this;
        popup.GetComponent<cPopupTutorial>()._tutorialbase = tutorial;
        popup.transform.localPosition = new Vector3(0, 0);
        popup.SetActive(true);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }
}

/// <summary>
/// Sits on each marker so the click handler can find the cTutorialBase to remove from the tutorial
/// list.
/// </summary>
public class cTutorialinfo : MonoBehaviour {
    public cTutorialBase _base;
}
