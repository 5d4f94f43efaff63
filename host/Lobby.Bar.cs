// The lobby's Bar page: cBarManager and its scroll view with one cBarInfo per bar, indexed by
// _eBarNUMBER and named after it (NormalBar, SpikyBar ...), each with its equip, unlock and upgrade
// objects and labels.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlaceBar(cManagerMainScene main, Transform page)
        {
            cBarManager bars = Scenes.Make<cBarManager>("BarManager", page);
            main._barManager = bars;
            bars._scrollview = Scenes.Make<UIScrollView>("BarView", bars.transform);
            bars._scrollview.gameObject.AddComponent<UIPanel>();
            bars._ObjUpgreadEffect = Scenes.Make("UpgradeEffect", bars.transform);
            bars._ObjUpgreadEffect.SetActive(false);
            bars._infoList = new cBarInfo[6];
            for (int i = 0; i < bars._infoList.Length; i++)
            {
                bars._infoList[i] = BarInfo((_eBarNUMBER)i, bars._scrollview.transform);
                bars._infoList[i].transform.localPosition = new Vector3(0f, -i * 400f);
            }
        }

        private static cBarInfo BarInfo(_eBarNUMBER number, Transform parent)
        {
            cBarInfo info = Scenes.Make<cBarInfo>(number + "Bar", parent);
            Transform t = info.transform;
            info._number = number;
            info._UseLabel = Scenes.Make<UILabel>(number + "UseLabel", t);
            info._UseLabel.gameObject.SetActive(false);
            info._UseFalse = Scenes.Make(number + "UseFalse", t);
            info._UseTrue = Scenes.Make(number + "UseTrue", t);
            info._OpenButton = Scenes.Make(number + "Open", t);
            info._OpenFalse = Scenes.Make(number + "OpenFalse", info._OpenButton.transform);
            info._OpenTrue = Scenes.Make(number + "OpenTrue", info._OpenButton.transform);
            info._LabelOpen = Scenes.Make<UILabel>(number + "OpenPrice", info._OpenButton.transform);
            info._UpGreadFalse = Scenes.Make(number + "UpgradeFalse", t);
            info._UpGreadTrue = Scenes.Make(number + "UpgradeTrue", t);
            info._LabelUpGreadMoney = Scenes.Make<UILabel>(number + "UpgradePrice", t);
            info._LabelDamagerValue1 = Scenes.Make<UILabel>(number + "Damage", t);
            info._LabelDamagerValue2 = Scenes.Make<UILabel>(number + "NextDamage", t);
            info._LabelAddDamager = Scenes.Make<UILabel>(number + "AddDamage", t);
            return info;
        }
    }
}
