// The lobby's Farm page: cFarmManager with the twelve cFarm plots FarmA..FarmL (two chains, A-F
// bought with gold and G-L with rubies; the prices are the host's choice, the code has none), the
// four cKind spore buttons, named and indexed after cKind._eKindNumber, and the delete button
// (FarmDelete); the plot's baby mushrooms and gift box, and the farm's popups: buy a plot, spore
// info, finish now, harvest gift and delete.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static readonly int[] FarmPrices = { 0, 3000, 10000, 30000, 60000, 100000, 50, 100, 200, 300, 500, 800 };

        private static void PlaceFarm(cManagerMainScene main, Transform page)
        {
            cFarmManager farm = Scenes.Make<cFarmManager>("FarmManager", page);
            main._farmManager = farm;
            farm._listfarm = new cFarm[FarmPrices.Length];
            for (int i = 0; i < farm._listfarm.Length; i++)
            {
                farm._listfarm[i] = Plot((cFarm._FarmNumber)i, farm);
                farm._listfarm[i].transform.localPosition = new Vector3((i / 6 * 2 - 1) * 180f, -(i % 6) * 200f);
            }
            farm._lisfkind = new cKind[4];
            for (int i = 0; i < farm._lisfkind.Length; i++)
            {
                cKind kind = Scenes.Make<cKind>(((cKind._eKindNumber)i).ToString(), farm.transform);
                kind.transform.localPosition = new Vector3((i - 1.5f) * 150f, -1300f);
                kind.gameObject.AddComponent<BoxCollider2D>();
                kind._number = (cKind._eKindNumber)i;
                kind._labelcount = Scenes.Make<UILabel>("Count", kind.transform);
                kind._choiceImage = Scenes.Make("Choice", kind.transform);
                kind._choiceImage.SetActive(false);
                farm._lisfkind[i] = kind;
            }
            Scenes.Button("FarmDelete", farm.transform, farm, "_Delete").transform.localPosition = new Vector3(250f, -1450f);

            farm._babyObj = new GameObject[4];
            for (int i = 0; i < farm._babyObj.Length; i++) farm._babyObj[i] = Engine.Asset(() => Scenes.Make("Baby"));
            farm._GiftBox = Engine.Asset(() => Scenes.Make("GiftBox"));
            farm._popupbuy = Engine.Asset(PopupFarmBuy);
            farm._popupCulture = Engine.Asset(PopupFarmCulture);
            farm._popupCompletion = Engine.Asset(PopupFarmCompletion);
            farm._popupGift = Engine.Asset(PopupFarmGift);
            farm._popupDelete = Engine.Asset(PopupFarmDelete);
        }

        private static cFarm Plot(cFarm._FarmNumber number, cFarmManager farm)
        {
            cFarm plot = Scenes.Make<cFarm>("Farm" + number, farm.transform);
            Transform t = plot.transform;
            plot.gameObject.AddComponent<BoxCollider2D>();
            plot._number = number;
            plot._money = number < cFarm._FarmNumber.G ? _eMoney.Momey : _eMoney.Ruby;
            plot._needMoney = FarmPrices[(int)number];
            plot._cover = Scenes.Make("Cover", t);
            // The buy button passes its plot, as the editor wires _PopupBuyCreate(cFarm).
            plot._BuyButton = Scenes.Make(plot.name + "Buy", t);
            plot._BuyButton.AddComponent<BoxCollider>();
            EventDelegate.Add(plot._BuyButton.AddComponent<UIButton>().onClick, new EventDelegate(farm, "_PopupBuyCreate") { parameters = new object[] { plot } });
            plot._Button_BuyFalse = Scenes.Make("BuyFalse", plot._BuyButton.transform);
            plot._Button_BuyTrue = Scenes.Make("BuyTrue", plot._BuyButton.transform);
            plot._LabelButtomMoney = Scenes.Make<UILabel>("Price", plot._BuyButton.transform);
            plot._Objsign = Scenes.Make("Sign", t);
            plot._ObjDeletesign = Scenes.Make("DeleteSign", t);
            plot._timeBorderObj = Scenes.Make("TimeBorder", t);
            plot._LabelTime = Scenes.Make<UILabel>("Time", plot._timeBorderObj.transform);
            plot._ObjcompletionSign = Scenes.Make("CompletionSign", t);
            plot._LabelcompletionSign = Scenes.Make<UILabel>("CompletionPrice", plot._ObjcompletionSign.transform);
            plot._transgift = Scenes.Make("Gift", t).transform;
            foreach (GameObject off in new[] { plot._Objsign, plot._ObjDeletesign, plot._timeBorderObj, plot._ObjcompletionSign }) off.SetActive(false);
            return plot;
        }

        // The plot's price in its currency: buy or close.
        private static GameObject PopupFarmBuy()
        {
            cPopupFarmBuy popup = Scenes.Make<cPopupFarmBuy>("PopupFarmBuy");
            popup._icon = Scenes.Make<UISprite>("Currency", popup.transform);
            popup._labelMoney = Scenes.Make<UILabel>("PlotPrice", popup.transform);
            Scenes.Button("Buy", popup.transform, popup, "_Buy");
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        private static GameObject PopupFarmCulture()
        {
            cFarmPopupCulture popup = CulturePart(Scenes.Make("PopupFarmCulture"));
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        // A spore's details (cFarmPopupCulture): its picture, title, grow time, stock, what it gives
        // and the three card slots in a grid, of which only the first is on until a grade needs more.
        // The title is the lowest grade's, which _Init leaves as it is.
        private static cFarmPopupCulture CulturePart(GameObject go)
        {
            cFarmPopupCulture popup = go.AddComponent<cFarmPopupCulture>();
            Transform t = go.transform;
            popup._ImageCulture = Scenes.Make<UISprite>("SporeImage", t);
            popup._LabelTitle = Scenes.Make<UILabel>("SporeTitle", t);
            popup._LabelTitle.text = "하급 포자";
            popup._LabelTime = Scenes.Make<UILabel>("GrowTime", t);
            popup._LabelCultureCount = Scenes.Make<UILabel>("Stock", t);
            popup._LabelCultureState = Scenes.Make<UILabel>("Gives", t);
            popup._grid = Scenes.Make<UIGrid>("Cards", t);
            UISprite[] images = new UISprite[3];
            UILabel[] counts = new UILabel[3], names = new UILabel[3];
            for (int i = 0; i < 3; i++)
            {
                Transform slot = Scenes.Make("Card" + (i + 1), popup._grid.transform).transform;
                images[i] = Scenes.Make<UISprite>("CardImage", slot);
                counts[i] = Scenes.Make<UILabel>("CardPieces", slot);
                names[i] = Scenes.Make<UILabel>("CardName", slot);
                slot.gameObject.SetActive(i == 0);
            }
            popup._LabelCardImage1 = images[0]; popup._LabelCardImage2 = images[1]; popup._LabelCardImage3 = images[2];
            popup._LabelCardCount1 = counts[0]; popup._LabelCardCount2 = counts[1]; popup._LabelCardCount3 = counts[2];
            popup._LabelCardName1 = names[0]; popup._LabelCardName2 = names[1]; popup._LabelCardName3 = names[2];
            return popup;
        }

        // Finish now: the spore's details with the ruby price, whose button look follows the rubies.
        private static GameObject PopupFarmCompletion()
        {
            cPopupCompletion popup = Scenes.Make<cPopupCompletion>("PopupFarmCompletion");
            GameObject button = Scenes.Button("Complete", popup.transform, popup, "_Completion");
            popup._objFalse = Scenes.Make("CompleteFalse", button.transform);
            popup._objTrue = Scenes.Make("CompleteTrue", button.transform);
            popup._LabelcompletionMoney = Scenes.Make<UILabel>("CompletePrice", button.transform);
            CulturePart(popup.gameObject);
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        // The harvest: the box (its animator, with the clip that plays the opening), the reveal's
        // sprite animation, the cards left and the pieces, the card's name, the rising effect, the
        // top border where the cards gather, and the touch background that steps the reveal.
        private static GameObject PopupFarmGift()
        {
            cPopupFarmGift popup = Scenes.Make<cPopupFarmGift>("PopupFarmGift");
            Transform t = popup.transform;
            popup._touchBackGround = Scenes.Button("GiftTouch", t, popup, "_TouchAndReStart").GetComponent<UIButton>();
            popup._Animator_Box = Scenes.Make<Animator>("Box", t);
            popup._ani = Scenes.Make<UI2DSpriteAnimation>("GiftOpening", popup._Animator_Box.transform);
            popup._ani.gameObject.AddComponent<UI2DSprite>();
            popup._ani.loop = false;
            popup._ani.frames = new Sprite[8];
            for (int i = 0; i < popup._ani.frames.Length; i++) popup._ani.frames[i] = new Sprite();
            popup._Animator_Box.gameObject.AddComponent<GiftBoxClip>()._opening = popup._ani.gameObject;
            popup._labelResiduumCardCount = Scenes.Make<UILabel>("CardsLeft", t);
            popup._labelGetCardCount = Scenes.Make<UILabel>("GiftPieces", t);
            popup._labelName = Scenes.Make<UILabel>("GiftCardName", t);
            popup._upeffect = Scenes.Make<TweenPosition>("UpEffect", t);
            popup._upeffect.gameObject.AddComponent<TweenScale>();
            popup._topborder = Scenes.Make("TopBorder", t);
            popup._topborder.SetActive(false);
            return popup.gameObject;
        }

        private static GameObject PopupFarmDelete()
        {
            cPopupFarmDelete popup = Scenes.Make<cPopupFarmDelete>("PopupFarmDelete");
            Scenes.Button("ConfirmDelete", popup.transform, popup, "_Delete");
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }
    }
}
