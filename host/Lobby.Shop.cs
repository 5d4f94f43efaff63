// The lobby's Shop page: cShopManager with its scroll view and the sections that the money
// counters scroll to, the free-pick sign, the life upgrade, the daily offers (Daily0..Daily2), the
// three one-time packs, and the "not enough gold" popup (cPopupShopGo).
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

            Transform daily = Scenes.Make("Daily", view).transform;
            daily.localPosition = new Vector3(0f, -400f);
            shop._labeldailyTime = Scenes.Make<UILabel>("DailyTime", daily);
            shop._labeldailyValue = Scenes.Make<UILabel>("DailyResetPrice", daily);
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
            shop._Life_Upgread_False = Scenes.Make("LifeUpgradeFalse", life);
            shop._Life_Upgread_True = Scenes.Make("LifeUpgradeTrue", life);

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
                pack._ButtonObjs = new[] { Scenes.Make(pack.name + "Bought", t), Scenes.Make(pack.name + "Buy", t) };
                pack._LabelButton = Scenes.Make<UILabel>("PackButton", pack._ButtonObjs[0].transform);
                shop._Packs[i] = pack;
            }

            shop._TransformRuby = Scenes.Make("RubySection", view).transform;
            shop._TransformRuby.localPosition = new Vector3(0f, -2000f);
            shop._TransformGold = Scenes.Make("GoldSection", view).transform;
            shop._TransformGold.localPosition = new Vector3(0f, -2600f);

            shop._popupGoGold = Asset("PopupGoGold", PopupGoGold);
            shop._popupGoRuby = Asset("PopupGoRuby", PopupGoRuby);
        }

        // "Not enough gold": go to the shop's gold section, or close.
        private static GameObject PopupGoGold()
        {
            cPopupShopGo popup = Scenes.Make<cPopupShopGo>("PopupGoGold");
            Scenes.Button("GoShop", popup.transform, popup, "_Click");
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        // "Not enough rubies" (also shown when force is short): close.
        private static GameObject PopupGoRuby()
        {
            cPopupShopGo popup = Scenes.Make<cPopupShopGo>("PopupGoRuby");
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }
    }
}
