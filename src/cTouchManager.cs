/*
 * Each frame, raycasts every touch into the 2D world against layers 8 and 12 and reacts only to
 * touches that begin on a collider. Hitting a cBarTouch closes any open slot menu and starts its
 * bar rising. Hitting a layer-12 map tile that is not under a UI element reported by
 * UICamera.Raycast opens cNotUISlotManager over the tile, showing the create slot or the delete
 * slot depending on the tile's state. _isOpen records whether that menu is open, so the next
 * qualifying touch closes it first.
 */
using UnityEngine;

//설명 : 터치 입력을 처리하는 Process 입니다. ///

public class cTouchManager : MonoBehaviour
{
    public  cBarTouch _leftbartouch;
    public  cBarTouch _rightbartouch;
    public  cNotUISlotManager _notslotManager;

    private cMap map;
    public  bool _isOpen = false;

    private Vector2 pos;
    private Ray2D ray;
    private RaycastHit2D hit;

    void Update()
    {
        _ClickObject();

    }
    
    private void _ClickObject()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                pos = Camera.main.ScreenToWorldPoint(touch.position);
                // A zero direction makes the raycast a point test at the touch position, returning
                // the collider under the finger.
                ray = new Ray2D(pos, Vector2.zero);
                // The mask (1 << 12) | (1 << 8) = 4096 + 256 = 4352 admits only layers 8 and 12.
                hit = Physics2D.Raycast(ray.origin, ray.direction, 20f, (1 << 12) | (1 << 8));

                if (Input.GetTouch(i).phase == TouchPhase.Began && hit.collider != null)
                {
                    if (hit.collider.GetComponent<cBarTouch>())
                    {
                        if (_isOpen == true)
                        {
                            _notslotManager._SlotClose();
                            _isOpen = false;
                        }
                        // A bar only starts moving up from IDLE or DOWN, so touches while it is
                        // already rising are ignored.
                        if (hit.collider.GetComponent<cBarTouch>()._bar._state == _eBarState.IDLE || hit.collider.GetComponent<cBarTouch>()._bar._state == _eBarState.DOWN)
                        {
                            hit.collider.GetComponent<cBarTouch>()._bar._state = _eBarState.UP;
                            hit.collider.GetComponent<cBarTouch>()._bar._TouchBar();
                        }
                    }
                    if (hit.transform.gameObject.layer == 12)
                    {
                        if (UICamera.Raycast(touch.position)) continue;

                        if (_isOpen == true)
                        {
                            _notslotManager._SlotClose();
                            _isOpen = false;
                            // A touch that closes the open menu is consumed, so opening the menu
                            // on a tile takes a second touch.
                            continue;
                        }

                        map = hit.collider.GetComponent<cMap>();

                        // Tiles in the Impossibility state get no sound and no menu.
                        if (map._state == eMAPSTATE.Impossibility)
                        {

                            continue;
                        }

                        cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
                        _notslotManager._MapArea = map;

                        // Converts the tile's world position to the main camera's viewport
                        // coordinates, then to world space of the UI camera, so the menu appears
                        // over the tile on screen.
                        Vector2 ui = Camera.main.WorldToViewportPoint(map.transform.position);

                        ui = UICamera.mainCamera.ViewportToWorldPoint(ui);

                        _notslotManager.transform.position = ui;

                        if (map._state == eMAPSTATE.Enableplacement)
                        {
                            _notslotManager._CreateSlot.transform.localPosition = new Vector2(0f, 0f);
                            // The unused slot is moved to a far local offset rather than hidden.
                            _notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500f);
                            _notslotManager._SlotOpen(map.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
                        }
                        else if (map._state == eMAPSTATE.Crammed)
                        {
                            _notslotManager._CreateSlot.transform.localPosition = new Vector2(1000f, 0f);
                            _notslotManager._DeleteSlot.transform.localPosition = new Vector2(0f, 0f);
                            _notslotManager._SlotOpen(map.transform.localPosition, cNotUISlotManager._eSlotState.DeleteOpen);
                        }

                        _isOpen = true;
                    }

                }
            }
        }
    }

    /// <summary>
    /// _TouchFalse and _TouchTrue switch both bar touch components off or on together.
    /// </summary>
    private void _TouchFalse()
    {
        _leftbartouch.enabled = false;
        _rightbartouch.enabled = false;
    }

    private void _TouchTrue()
    {
        _leftbartouch.enabled = true;
        _rightbartouch.enabled = true;
    }

}
