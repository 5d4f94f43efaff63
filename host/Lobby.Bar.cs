// The lobby's Bar page: cBarManager and its scroll view with one cBarInfo per bar, indexed by
// _eBarNUMBER and named after it (NormalBar, SpikyBar ...), each with its equip, unlock and upgrade
// buttons and labels (NormalEquip, SpikyOpen, SwordUpgrade ...), and the unlock prompt
// (cPopupBarBuy: Unlock, Cancel). The equip button is the label that cBarInfo shows once the bar
// is open; the unlock button covers a locked bar.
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
            bars._popupBuy = Engine.Asset(PopupBarBuy);
            bars._infoList = new cBarInfo[6];
            for (int i = 0; i < bars._infoList.Length; i++)
            {
                bars._infoList[i] = BarInfo((_eBarNUMBER)i, bars);
                bars._infoList[i].transform.localPosition = new Vector3(0f, -i * 400f);
            }
        }

        private static cBarInfo BarInfo(_eBarNUMBER number, cBarManager bars)
        {
            cBarInfo info = Scenes.Make<cBarInfo>(number + "Bar", bars._scrollview.transform);
            Transform t = info.transform;
            info._number = number;
            info._UseLabel = Scenes.Make<UILabel>(number + "Equip", t);
            info._UseLabel.gameObject.SetActive(false);
            ArgButton(info._UseLabel.gameObject, bars, "_Swap", info);
            info._UseFalse = Scenes.Make(number + "UseFalse", t);
            info._UseTrue = Scenes.Make(number + "UseTrue", t);
            info._OpenButton = Scenes.Make(number + "Open", t);
            ArgButton(info._OpenButton, bars, "_Buy", info);
            info._OpenFalse = Scenes.Make(number + "OpenFalse", info._OpenButton.transform);
            info._OpenTrue = Scenes.Make(number + "OpenTrue", info._OpenButton.transform);
            info._LabelOpen = Scenes.Make<UILabel>(number + "OpenPrice", info._OpenButton.transform);
            Transform upgrade = Scenes.Button(number + "Upgrade", t, info, "_BarUpGread").transform;
            info._UpGreadFalse = Scenes.Make(number + "UpgradeFalse", upgrade);
            info._UpGreadTrue = Scenes.Make(number + "UpgradeTrue", upgrade);
            info._LabelUpGreadMoney = Scenes.Make<UILabel>(number + "UpgradePrice", upgrade);
            info._LabelDamagerValue1 = Scenes.Make<UILabel>(number + "Damage", t);
            info._LabelDamagerValue2 = Scenes.Make<UILabel>(number + "NextDamage", t);
            info._LabelAddDamager = Scenes.Make<UILabel>(number + "AddDamage", t);
            return info;
        }

        // A button whose method takes the bar's entry, as the editor passes it.
        private static void ArgButton(GameObject go, MonoBehaviour target, string method, cBarInfo info)
        {
            go.AddComponent<BoxCollider>();
            EventDelegate call = new EventDelegate(target, method);
            call.parameters = new object[] { info };
            EventDelegate.Add(go.AddComponent<UIButton>().onClick, call);
        }

        // The unlock prompt: its text and price, confirm and close.
        private static GameObject PopupBarBuy()
        {
            cPopupBarBuy popup = Scenes.Make<cPopupBarBuy>("PopupBarBuy");
            popup._statelabel = Scenes.Make<UILabel>("BarBuyText", popup.transform);
            popup._OpenLabel = Scenes.Make<UILabel>("BarBuyPrice", popup.transform);
            Scenes.Button("Unlock", popup.transform, popup, "_Buy");
            Scenes.Button("Cancel", popup.transform, popup, "_Close");
            return popup.gameObject;
        }
    }
}
