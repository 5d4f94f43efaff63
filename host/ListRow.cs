// Names the button of a copied list row after the row's place in its list (Claim0, Claim1, ...), so
// a tap can reach each row: the game builds every row from one prefab, whose copies share names.
using UnityEngine;

namespace Host
{
    public class ListRow : MonoBehaviour
    {
        public GameObject _button;

        private void Awake()
        {
            _button.name += transform.parent.childCount - 1;
        }
    }
}
