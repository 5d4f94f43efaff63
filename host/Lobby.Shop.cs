// The lobby's Shop page: cShopManager with its scroll view and the sections that the money
// counters scroll to, the free-pick sign, the life upgrade, the daily offers (Daily0..Daily2) and
// their paid reset, the spores, the three one-time packs, the ruby products and gold for rubies
// (cPurchasing buys through the billing stand-in), and the shop's popups: buy confirmations, "not
// enough gold" (cPopupShopGo), "not enough rubies" (cPopupShopGo, only closed), failed and
// completed purchase.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlaceShop(cManagerMainScene main, Transform page)
        {
            cShopManager shop = Scenes.Make<cShopManager>("ShopManager", page);
            main._shopManager = shop;
            shop._scrollview = Scenes.Make<UIScrollView>("ShopView", shop.transform);
            shop._scrollview.gameObject.AddComponent<UIPanel>();
            Transform view = shop._scrollview.transform;
            shop._pickAni = Scenes.Make<Animator>("Pick", view);
            PlacePick(shop, view);

            Transform daily = Scenes.Make("Daily", view).transform;
            daily.localPosition = new Vector3(0f, -400f);
            shop._labeldailyTime = Scenes.Make<UILabel>("DailyTime", daily);
            shop._labeldailyValue = Scenes.Make<UILabel>("DailyResetPrice", daily);
            Scenes.Button("DailyReset", daily, shop, "_Button_DailyReset");
            shop._listdailyroom = new cShopDailyRoom[3];
            for (int i = 0; i < shop._listdailyroom.Length; i++)
            {
                cShopDailyRoom room = Scenes.Make<cShopDailyRoom>("Daily" + i, daily);
                room.transform.localPosition = new Vector3((i - 1) * 220f, -150f);
                room.gameObject.AddComponent<BoxCollider2D>();
                room._index = i;
                room._labelTitleName = Scenes.Make<UILabel>("Name", room.transform);
                room._labelCount = Scenes.Make<UILabel>("Price", room.transform);
                room._soldoutimage = Scenes.Make("SoldOut", room.transform);
                room._soldoutimage.SetActive(false);
                shop._listdailyroom[i] = room;
            }

            Transform life = Scenes.Make("Life", view).transform;
            life.localPosition = new Vector3(0f, -900f);
            shop._labelLifeLevel = Scenes.Make<UILabel>("LifeLevel", life);
            shop._labelLifeValue1 = Scenes.Make<UILabel>("LifeValue", life);
            shop._labelLifeValue2 = Scenes.Make<UILabel>("LifeNextValue", life);
            shop._labelLifeValueAdd = Scenes.Make<UILabel>("LifeAdd", life);
            shop._labelLifeUpGread = Scenes.Make<UILabel>("LifePrice", life);
            // The upgrade button's two looks (gold short, affordable); either opens the upgrade.
            shop._Life_Upgread_False = Scenes.Button("LifeUpgradeFalse", life, shop, "_CreatePopupLife");
            shop._Life_Upgread_True = Scenes.Button("LifeUpgradeTrue", life, shop, "_CreatePopupLife");

            Transform spores = Scenes.Make("Spores", view).transform;
            spores.localPosition = new Vector3(0f, -1050f);
            Scenes.Button("BuyLowSpore", spores, shop, "_Button_1");
            Scenes.Button("BuyMiddleSpore", spores, shop, "_Button_12");
            Scenes.Button("BuyUpperSpore", spores, shop, "_Button_123");

            shop._Packs = new cShopPack[3];
            for (int i = 0; i < shop._Packs.Length; i++)
            {
                cShopPack pack = Scenes.Make<cShopPack>(((cShopPack._eShopPack)i).ToString(), view);
                Transform t = pack.transform;
                t.localPosition = new Vector3(0f, -1200f - i * 250f);
                pack._picknumber = (cShopPack._eShopPack)i;
                pack._LabelRuby = Scenes.Make<UILabel>("PackRuby", t);
                pack._LabelGold = Scenes.Make<UILabel>("PackGold", t);
                pack._LabelKind = Scenes.Make<UILabel>("PackKind", t);
                pack._Label = Scenes.Make<UILabel>("PackExtra", t);
                pack._Labelbottom = Scenes.Make<UILabel>("PackLimit", t);
                // The buy button's two looks, bought and buyable; either asks the shop to buy.
                string buy = "_Button_Pack" + pack.name.Substring(4);
                pack._ButtonObjs = new[] { Scenes.Button(pack.name + "Bought", t, shop, buy), Scenes.Button(pack.name + "Buy", t, shop, buy) };
                pack._LabelButton = Scenes.Make<UILabel>("PackButton", pack._ButtonObjs[0].transform);
                shop._Packs[i] = pack;
            }

            shop._TransformRuby = Scenes.Make("RubySection", view).transform;
            shop._TransformRuby.localPosition = new Vector3(0f, -2000f);
            foreach (int rubys in new[] { 100, 525, 1100, 6000, 12500 }) Scenes.Button("Ruby" + rubys, shop._TransformRuby, shop, "_Button_Ruby" + rubys);
            shop._TransformGold = Scenes.Make("GoldSection", view).transform;
            shop._TransformGold.localPosition = new Vector3(0f, -2600f);
            foreach (int gold in new[] { 1000, 10000, 100000 }) Scenes.Button("Gold" + gold, shop._TransformGold, shop, "_Button_Gold" + gold);
            shop._purchasing = Scenes.Make<cPurchasing>("Purchasing", shop.transform);

            shop._popupGoGold = Engine.Asset(PopupGoGold);
            shop._popupGoRuby = Engine.Asset(PopupGoRuby);
            shop._popupBuyGold = Engine.Asset(PopupBuyGold);
            shop._popupBuyKind = Engine.Asset(PopupBuyKind);
            shop._popupDailyBuy = Engine.Asset(PopupDailyBuy);
            shop._popupLifeUpgread = Engine.Asset(PopupLifeUpgrade);
            shop._popupFail = Engine.Asset(() => Scenes.Make("PopupFail"));
            shop._popupComplate = Engine.Asset(() => Scenes.Make("PopupComplete"));
        }

        // "Not enough gold": go to the shop's gold section, or close.
        private static GameObject PopupGoGold()
        {
            cPopupShopGo popup = Scenes.Make<cPopupShopGo>("PopupGoGold");
            Scenes.Button("GoShop", popup.transform, popup, "_Click");
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        // Gold for rubies: _objs[0] is the price's look when rubies are short, _objs[1] when they
        // are enough; Buy checks the rubies again.
        private static GameObject PopupBuyGold()
        {
            cPopupShopBuyGold popup = Scenes.Make<cPopupShopBuyGold>("PopupBuyGold");
            BuyLayout(popup, out popup._labelstate, out popup._labelCount, out popup._objs);
            return popup.gameObject;
        }

        // A spore for gold, laid out as the gold popup.
        private static GameObject PopupBuyKind()
        {
            cPopupShopBuyKind popup = Scenes.Make<cPopupShopBuyKind>("PopupBuyKind");
            BuyLayout(popup, out popup._labelstate, out popup._labelCount, out popup._objs);
            return popup.gameObject;
        }

        private static void BuyLayout(MonoBehaviour popup, out UILabel question, out UILabel price, out GameObject[] looks)
        {
            Transform t = popup.transform;
            question = Scenes.Make<UILabel>("BuyQuestion", t);
            price = Scenes.Make<UILabel>("BuyPrice", t);
            looks = new[] { Scenes.Make("PriceShort", t), Scenes.Make("PriceEnough", t) };
            Scenes.Button("Buy", t, popup, "_Buy");
            Scenes.Button("Close", t, popup, "_Button_close");
        }

        // A daily offer: its name, price and a copy of its card.
        private static GameObject PopupDailyBuy()
        {
            cPopupShopDailyBuy popup = Scenes.Make<cPopupShopDailyBuy>("PopupDailyBuy");
            Transform t = popup.transform;
            popup._label = Scenes.Make<UILabel>("BuyName", t);
            popup._labelMoney = Scenes.Make<UILabel>("BuyPrice", t);
            popup._objects = Scenes.Make("Card", t).transform;
            Scenes.Button("Buy", t, popup, "_Buy");
            Scenes.Button("Close", t, popup, "_Close");
            return popup.gameObject;
        }

        private static GameObject PopupLifeUpgrade()
        {
            cPopupShopLifeUpGread popup = Scenes.Make<cPopupShopLifeUpGread>("PopupLifeUpgrade");
            Transform t = popup.transform;
            popup._labelLifeLevel = Scenes.Make<UILabel>("UpgradeLevel", t);
            popup._labelLifeValue1 = Scenes.Make<UILabel>("UpgradeValue", t);
            popup._labelLifeValue2 = Scenes.Make<UILabel>("UpgradeNextValue", t);
            popup._labelLifeValueAdd = Scenes.Make<UILabel>("UpgradeAdd", t);
            popup._labelLifeUpGread = Scenes.Make<UILabel>("UpgradePrice", t);
            Scenes.Button("Upgrade", t, popup, "_UpGread");
            Scenes.Button("Close", t, popup, "_Close");
            return popup.gameObject;
        }

        // "Not enough rubies": only its close is in the code (the ruby shop is paid with money).
        private static GameObject PopupGoRuby()
        {
            cPopupShopGo popup = Scenes.Make<cPopupShopGo>("PopupGoRuby");
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }
    }
}
