// The lobby's MushRoom page: cMushRoomWindows with its scroll view, the card area (cCardManager and
// the 18 cMushRoom cards, named after _eMushRoomNUMBER and in its order), the eight battle-deck
// slots (Deck0..Deck7), the slot buy button that locked slots copy, the card's click overlay, the
// slot buy popup, and the card's info popup (cPopupMushRoom) with its evolution popup.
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
            window._scrollView.gameObject.AddComponent<SpringPanel>().enabled = false;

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

            window._ButtonBuy = Engine.Asset(DeckBuyButton);
            window._ClickCallObject = Engine.Asset(ClickObject).GetComponent<cClickObject>();
            window._popupBattleDeckBuy = Engine.Asset(PopupBattleDeckBuy);
            window._popuproom = Engine.Asset(PopupMushRoom);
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

        // "Buy this slot?": the price, the affordable look (obj[1]) or not (obj[0]), buy or close.
        private static GameObject PopupBattleDeckBuy()
        {
            cPopupBattleDeckBuy popup = Scenes.Make<cPopupBattleDeckBuy>("PopupBattleDeckBuy");
            popup._label = Scenes.Make<UILabel>("SlotPrice", popup.transform);
            popup.obj = new[] { Scenes.Make("SlotBuyFalse", popup.transform), Scenes.Make("SlotBuyTrue", popup.transform) };
            popup.obj[0].SetActive(false);
            popup.obj[1].SetActive(false);
            Scenes.Button("SlotBuy", popup.transform, popup, "_ButtonBuy");
            Scenes.Button("SlotClose", popup.transform, popup, "_ButtonClose");
            return popup.gameObject;
        }

        // The card's info popup: a copy of the card (_EnterDeck), its name, values now and next, the
        // cost with its gold or force icon, and the level-up button in its two looks; both looks
        // run _UpGread, which refuses with the matching popup.
        private static GameObject PopupMushRoom()
        {
            cPopupMushRoom popup = Scenes.Make<cPopupMushRoom>("PopupMushRoom");
            Transform t = popup.transform;
            popup._EnterDeck = Scenes.Make("InfoCard", t).transform;
            popup._LabelName = Scenes.Make<UILabel>("InfoName", t);
            popup._LabelAbility = Scenes.Make<UILabel>("InfoType", t);
            popup._Labelexplanation = Scenes.Make<UILabel>("InfoText", t);
            popup._LabelSkill = Scenes.Make<UILabel>("InfoSkill", t);
            popup._LabelValue1 = Scenes.Make<UILabel>("InfoValue", t);
            popup._LabelValue2 = Scenes.Make<UILabel>("InfoNextValue", t);
            popup._LabelNumerical1 = Scenes.Make<UILabel>("InfoValueAdd", t);
            popup._LabelInstall1 = Scenes.Make<UILabel>("InfoInstall", t);
            popup._LabelInstall2 = Scenes.Make<UILabel>("InfoNextInstall", t);
            popup._LabelNumerical2 = Scenes.Make<UILabel>("InfoInstallAdd", t);
            popup._spriteIcon = Scenes.Make<UISprite>("InfoCostIcon", t);
            popup._LabelGold = Scenes.Make<UILabel>("InfoCost", t);
            popup._Button_True = Scenes.Button("LevelUp", t, popup, "_UpGread");
            popup._Button_False = Scenes.Button("LevelUp", t, popup, "_UpGread");
            popup._upgreadEffect = Scenes.Make("LevelUpEffect", t);
            popup._upgreadEffect.SetActive(false);
            Scenes.Button("InfoClose", t, popup, "_Close");
            popup._PopupEvoObject = Engine.Asset(PopupEvolution);
            return popup.gameObject;
        }

        // The evolution popup: its clip plays the card effect, then the effect's 14 frames (the
        // 14th shows the top border); a tap on it skips to the end, a tap a second later closes it.
        private static GameObject PopupEvolution()
        {
            cPopupEvolution popup = Scenes.Make<cPopupEvolution>("PopupEvolution");
            Transform t = popup.transform;
            popup._button = Scenes.Button("Evolution", t, popup, "_Close").GetComponent<UIButton>();
            popup._cardEffect = Scenes.Make("EvolutionCardEffect", t);
            popup._createtransform = Scenes.Make("EvolutionCard", t).transform;
            popup._effect = Scenes.Make<UI2DSpriteAnimation>("EvolutionEffect", t);
            popup._effect.gameObject.AddComponent<UI2DSprite>();
            popup._effect.loop = false;
            popup._effect.frames = new Sprite[14];
            for (int i = 0; i < popup._effect.frames.Length; i++) popup._effect.frames[i] = new Sprite { name = "Evolution_" + i };
            popup._effect.gameObject.SetActive(false);
            popup._topBorder = Scenes.Make("EvolutionBorder", t);
            popup._topBorder.SetActive(false);
            ClipEvent clip = popup.gameObject.AddComponent<ClipEvent>();
            clip._length = 1f;
            clip._event = "_ChangeEffect";
            return popup.gameObject;
        }
    }
}
