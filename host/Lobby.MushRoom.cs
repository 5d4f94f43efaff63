// The lobby's MushRoom page: cMushRoomWindows with its scroll view, the card area (cCardManager and
// the 18 cMushRoom cards, named after _eMushRoomNUMBER and in its order), the eight battle-deck
// slots (Deck0..Deck7), the slot buy button that locked slots copy, and the card's click overlay.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlaceMushRoom(cManagerMainScene main, Transform page)
        {
            cMushRoomWindows window = Scenes.Make<cMushRoomWindows>("MushRoomWindow", page);
            main._mushroomWindow = window;
            window._scrollView = Scenes.Make<UIScrollView>("MushRoomView", window.transform);
            window._scrollView.gameObject.AddComponent<UIPanel>();

            Transform deck = Scenes.Make("BattleDeck", window._scrollView.transform).transform;
            for (int i = 0; i < window._battleDeckList.Length; i++)
            {
                cBattleDeck slot = Scenes.Make<cBattleDeck>("Deck" + i, deck);
                slot.transform.localPosition = new Vector3((i % 4 - 1.5f) * 160f, -(i / 4) * 220f);
                slot._idx = i;
                slot._tweenRotation = slot.gameObject.AddComponent<TweenRotation>();
                slot._tweenRotation.enabled = false;
                Scenes.Make("Slot", Scenes.Make("Frame", slot.transform).transform);
                window._battleDeckList[i] = slot;
            }

            window._CardTop = Scenes.Make("CardTop", window._scrollView.transform).transform;
            window._CardTop.localPosition = Vector3.zero;
            window._infomanager = Scenes.Make<cCardManager>("Cards", window._CardTop);
            window._infomanager.transform.localPosition = new Vector3(0f, -500f);
            for (int i = 0; i < 18; i++) window._infomanager._Cardlist.Add(Card((_eMushRoomNUMBER)i, window._infomanager.transform));

            window._ButtonBuy = Asset("ButtonBuy", DeckBuyButton);
            window._ClickCallObject = Asset("ClickObject", ClickObject).GetComponent<cClickObject>();
        }

        private static cMushRoom Card(_eMushRoomNUMBER number, Transform grid)
        {
            int i = (int)number;
            cMushRoom card = Scenes.Make<cMushRoom>(number.ToString(), grid);
            card.transform.localPosition = new Vector3((i % 3 - 1) * 220f, -(i / 3) * 300f);
            card.gameObject.AddComponent<BoxCollider2D>();
            card.gameObject.AddComponent<UIDragScrollView>();
            card._number = number;
            card._class = cCharacterInfoManager._GetInst()._GetMushRoomInfo(i)._GetClass();
            Transform t = card.transform;
            card._Spritemushimage = Scenes.Make<UISprite>("Image", t);
            card._LabelLevel = Scenes.Make<UILabel>("Level", t);
            card._LabelInstall = Scenes.Make<UILabel>("Install", t);
            card._LabelState = Scenes.Make<UILabel>("State", t);
            UISprite gauge = Scenes.Make<UISprite>("GaugeBack", t);
            card._SpriteGauge = Scenes.Make<UISprite>("Gauge", gauge.transform);
            card._LabelGauge = Scenes.Make<UILabel>("GaugeCount", gauge.transform);
            card._ObjectArrow = Scenes.Make("Arrow", t);
            return card;
        }

        // Copied onto each locked slot: _obj[0] is the unaffordable look, _obj[1] the affordable one.
        private static GameObject DeckBuyButton()
        {
            cBattleDeckPlace place = Scenes.Make<cBattleDeckPlace>("ButtonBuy");
            place.gameObject.AddComponent<BoxCollider2D>();
            place._obj = new[] { Scenes.Make("BuyFalse", place.transform), Scenes.Make("BuyTrue", place.transform) };
            place._Labelgold = Scenes.Make<UILabel>("BuyPrice", place.transform);
            return place.gameObject;
        }

        // The overlay over a tapped card; cMushRoom binds both buttons when it opens.
        private static GameObject ClickObject()
        {
            cClickObject overlay = Scenes.Make<cClickObject>("ClickObject");
            overlay._ButtonUse = Scenes.Make<UIButton>("Use", overlay.transform);
            overlay._ButtonUse.gameObject.AddComponent<BoxCollider>();
            overlay._LabelIn = Scenes.Make<UILabel>("UseIn", overlay._ButtonUse.transform);
            overlay._LabelOut = Scenes.Make<UILabel>("UseOut", overlay._ButtonUse.transform);
            overlay._ButtonInfoAndUpgread = Scenes.Make<UIButton>("Info", overlay.transform);
            overlay._ButtonInfoAndUpgread.gameObject.AddComponent<BoxCollider>();
            return overlay.gameObject;
        }
    }
}
