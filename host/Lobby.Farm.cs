// The lobby's Farm page: cFarmManager with the twelve cFarm plots FarmA..FarmL (two chains, A-F
// bought with gold and G-L with rubies; the prices are the host's choice, the code has none) and the
// four cKind spore buttons, named and indexed after cKind._eKindNumber.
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
                farm._listfarm[i] = Plot((cFarm._FarmNumber)i, farm.transform);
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
        }

        private static cFarm Plot(cFarm._FarmNumber number, Transform parent)
        {
            cFarm plot = Scenes.Make<cFarm>("Farm" + number, parent);
            Transform t = plot.transform;
            plot.gameObject.AddComponent<BoxCollider2D>();
            plot._number = number;
            plot._money = number < cFarm._FarmNumber.G ? _eMoney.Momey : _eMoney.Ruby;
            plot._needMoney = FarmPrices[(int)number];
            plot._cover = Scenes.Make("Cover", t);
            plot._BuyButton = Scenes.Make(plot.name + "Buy", t);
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
    }
}
