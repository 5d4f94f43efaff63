/*
 * Fills the spore information popup for one kind: its image, time and description text, the grid
 * alignment, which of the three card slots are visible and the amount per card, plus the owned
 * count. cFarmManager calls _Init right after it instantiates the popup and pushes it on the
 * back-key stack, and _Close removes it again.
 */
using UnityEngine;

public class cFarmPopupCulture : MonoBehaviour
{
    public UISprite _ImageCulture;
    public UILabel _LabelTitle;
    public UILabel _LabelTime;
    public UILabel _LabelCultureCount;

    public UILabel _LabelCultureState;

    public UIGrid _grid;

    /// <summary>
    /// Card slots 2 and 3 are switched on through their parent objects only for the grades that use
    /// them; _Init only ever switches them on.
    /// </summary>
    public UISprite _LabelCardImage1;
    public UISprite _LabelCardImage2;
    public UISprite _LabelCardImage3;

    public UILabel _LabelCardCount1;
    public UILabel _LabelCardCount2;
    public UILabel _LabelCardCount3;

    public UILabel _LabelCardName1;
    public UILabel _LabelCardName2;
    public UILabel _LabelCardName3;
    private int _count;

    public void _Init(cKind._eKindNumber number, int count)
    {
        switch (number)
        {
            case cKind._eKindNumber.LowClass:
                // LowClass keeps the prefab's title and uses only the first card slot.
                _ImageCulture.spriteName = "Farm_7";
                _LabelTime.text = "60분";
                _LabelCultureState.text = "모든 카드 중 1종 획득";
                _grid.pivot = UIWidget.Pivot.Left;
                // The xN amounts repeat each grade's piece count from the cCulture subclasses: 10,
                // 20, 50 and 100.
                _LabelCardCount1.text = "x10";
                break;
            case cKind._eKindNumber.MiddleClass:
                _ImageCulture.spriteName = "Farm_8";
                _LabelTime.text = "300분";
                _LabelTitle.text = "중급 포자";
                _LabelCultureState.text = "모든 카드 중 2종 획득";
                _grid.pivot = UIWidget.Pivot.Center;
                _LabelCardImage2.transform.parent.gameObject.SetActive(true);
                _LabelCardCount1.text = "x20";
                _LabelCardCount2.text = "x20";
                break;
            case cKind._eKindNumber.UpperClass:
                _ImageCulture.spriteName = "Farm_9";
                _LabelTime.text = "720분";
                _LabelTitle.text = "상급 포자";
                _LabelCultureState.text = "모든 카드 중 3종 획득";
                _grid.pivot = UIWidget.Pivot.Right;
                _LabelCardImage2.transform.parent.gameObject.SetActive(true);
                _LabelCardImage3.transform.parent.gameObject.SetActive(true);
                _LabelCardCount1.text = "x50";
                _LabelCardCount2.text = "x50";
                _LabelCardCount3.text = "x50";
                _LabelCardName3.text = "일반카드";
                break;
            case cKind._eKindNumber.Special:
                _ImageCulture.spriteName = "Farm_10";
                _LabelTime.text = "1440분";
                _LabelTitle.text = "최상급 포자";
                _LabelCultureState.text = "모든 카드 중 2종 획득 유니크 확정";
                _grid.pivot = UIWidget.Pivot.Right;
                _LabelCardImage2.transform.parent.gameObject.SetActive(true);
                _LabelCardImage3.transform.parent.gameObject.SetActive(true);
                // Only Special swaps the third card's sprite.
                _LabelCardImage3.spriteName = "Farm_14";
                _LabelCardCount1.text = "x100";
                _LabelCardCount2.text = "x100";
                _LabelCardCount3.text = "x100";
                break;
            default:
                break;
        }
        _LabelCultureCount.text = count.ToString();
        _count = count;
    }

    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Destroys the top of the shared back-key stack, which is this popup when it was pushed on
        // creation; with an empty stack the popup destroys itself.
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
    }
}
