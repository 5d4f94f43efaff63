// The lobby's Barteria page: cInstituteManager, the bacteria encyclopedia. Its list holds one
// cInstituteBarteria entry (with its picture) per filled slot of _infolist, in slot order and named
// after eBarteriaNUMBER; the detail labels, the preview spot and the selection marker.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        // The filled slots of cInstituteManager._infolist: 1-29, the kid (33), the coin (34) and
        // the dynamite (35).
        private static readonly int[] InstituteSlots =
        {
            1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20,
            21, 22, 23, 24, 25, 26, 27, 28, 29, 33, 34, 35,
        };

        private static void PlaceBarteria(cManagerMainScene main, Transform page)
        {
            cInstituteManager institute = Scenes.Make<cInstituteManager>("Institute", page);
            main._barteriamanager = institute;
            Transform t = institute.transform;
            institute._Border = Scenes.Make("Border", t).transform;
            institute._createpos = Scenes.Make("Preview", t).transform;
            institute._name = Scenes.Make<UILabel>("BarteriaName", t);
            institute._Labelexplanation = Scenes.Make<UILabel>("BarteriaText", t);
            institute._hp = Scenes.Make<UILabel>("BarteriaHp", t);
            institute._damager = Scenes.Make<UILabel>("BarteriaDamage", t);
            institute._skill = Scenes.Make<UILabel>("BarteriaSkill", t);
            institute._scrollview = Scenes.Make<UIScrollView>("InstituteView", t);
            institute._scrollview.gameObject.AddComponent<UIPanel>();
            institute._barterias = Scenes.Make("Barterias", institute._scrollview.transform).transform;
            for (int i = 0; i < InstituteSlots.Length; i++)
            {
                eBarteriaNUMBER number = (eBarteriaNUMBER)InstituteSlots[i];
                cInstituteBarteria entry = Scenes.Make<cInstituteBarteria>(number.ToString(), institute._barterias);
                entry.transform.localPosition = new Vector3((i % 4 - 1.5f) * 150f, -(i / 4) * 150f);
                entry.gameObject.AddComponent<BoxCollider>();
                entry._number = number;
                entry._objectBarteria = Scenes.Make("Picture", entry.transform);
            }
            institute._clickObject = Scenes.Make("Selected", t);
            institute._clickObject.SetActive(false);
        }
    }
}
