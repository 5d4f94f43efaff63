// Scene 2, the lobby: cManagerMainScene with the seven bottom tabs, the money bar, the kit scroll
// view with one page per place, the back panel, the option button, the achievement icon and the UI
// camera; and the prefabs that the lobby loads from Resources. Each place's page is placed by its
// own file: Lobby.Home.cs, Lobby.Bar.cs, Lobby.MushRoom.cs, Lobby.Barteria.cs, Lobby.Farm.cs,
// Lobby.Job.cs and Lobby.Shop.cs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        // The kit's pages lie side by side, one screen apart, in the order of the bottom tabs.
        private const float PageWidth = 720f;

        /// <summary>The prefabs that the lobby loads from Resources (they are the project's, there in every scene).</summary>
        public static void Prefabs()
        {
            Engine.RegisterPrefab("Exclamation_mark_effect/Exclamation_mark_effect_Obj", Exclamation);
            Engine.RegisterPrefab("Prefabs/PopupOption", PopupOption);
            Engine.RegisterPrefab("0.MainScene/InformationPopup", InformationPopup);
            for (eBarteriaNUMBER b = eBarteriaNUMBER.normal_1; b <= eBarteriaNUMBER.throwbody; b++)
            {
                string name = b.ToString();
                Engine.RegisterPrefab("Monster/UIprefabs/" + name, () => Scenes.Make<UI2DSprite>(name).gameObject);
            }
            Engine.RegisterPrefab("Prefabs/0.MainScene/Popup/View (1)", AchievementRow);
        }

        public static void Place()
        {

            Camera camera = Scenes.Make<Camera>("UICamera");
            camera.gameObject.AddComponent<UICamera>();

            cManagerMainScene main = Scenes.Make<cManagerMainScene>("Lobby");
            main.gameObject.AddComponent<AudioSource>();
            main._ePlace = _eScenePlace.Home;

            main._scrollview = Scenes.Make<UIScrollView>("Kit", main.transform);
            main._scrollview.gameObject.AddComponent<UIPanel>();
            main._BackPanel = Scenes.Make<UIDragScrollView>("BackPanel", main.transform);
            main._ScrollList = new List<Transform>();
            main._BottomButtonList = new List<cButtonOnOff>();
            Transform bottom = Scenes.Make("BottomBar", main.transform).transform;
            for (int i = 0; i <= (int)_eScenePlace.Shop; i++)
            {
                _eScenePlace place = (_eScenePlace)i;
                Transform page = Scenes.Make(place + "Kit", main._scrollview.transform).transform;
                page.localPosition = new Vector3(i * PageWidth, 0f);
                main._ScrollList.Add(page);
                main._BottomButtonList.Add(Tab(place, bottom, i));
            }

            // The money bar: the gold and ruby counters lead to the shop; they, like the
            // achievement icon, are the top colliders that stay off until 1_1 is cleared.
            main._LabelCoin = Scenes.Make<UILabel>("GoldLabel", TopButton(main, "Gold", "_ButtonMoveShopGold"));
            main._LabelRuby = Scenes.Make<UILabel>("RubyLabel", TopButton(main, "Ruby", "_ButtonMoveShopRuby"));
            main._LabelForce = Scenes.Make<UILabel>("ForceLabel", Scenes.Make("Force", main.transform).transform);
            main._objAchievement = TopButton(main, "Achievement", null).gameObject;
            main._objAchievement.AddComponent<UI2DSprite>();
            PlaceAchievement(main);
            Scenes.Button("Option", main.transform, main, "_Button_Option");

            PlaceHome(main, main._ScrollList[(int)_eScenePlace.Home]);
            PlaceBar(main, main._ScrollList[(int)_eScenePlace.Bar]);
            PlaceMushRoom(main, main._ScrollList[(int)_eScenePlace.MushRoom]);
            PlaceBarteria(main, main._ScrollList[(int)_eScenePlace.Barteria]);
            PlaceFarm(main, main._ScrollList[(int)_eScenePlace.Farm]);
            PlaceJob(main, main._ScrollList[(int)_eScenePlace.Job]);
            PlaceShop(main, main._ScrollList[(int)_eScenePlace.Shop]);
            PlaceMiniGame(main);
            PlaceTutorial(main);
        }

        // A bottom tab named after its place, with its on and off sprites; Home starts on.
        private static cButtonOnOff Tab(_eScenePlace place, Transform bottom, int index)
        {
            cButtonOnOff tab = Scenes.Make<cButtonOnOff>(place.ToString(), bottom);
            tab.transform.localPosition = new Vector3((index - 3) * 100f, 0f);
            tab.gameObject.AddComponent<BoxCollider2D>();
            tab._place = place;
            tab._onObj = Scenes.Make<UISprite>(place + "On", tab.transform).gameObject;
            tab._offObj = Scenes.Make<UISprite>(place + "Off", tab.transform).gameObject;
            tab._onObj.SetActive(place == _eScenePlace.Home);
            tab._offObj.SetActive(place != _eScenePlace.Home);
            return tab;
        }

        private static Transform TopButton(cManagerMainScene main, string name, string method)
        {
            GameObject go = Scenes.Make(name, main.transform);
            main._topboxlist.Add(go.AddComponent<BoxCollider2D>());
            if (method != null) EventDelegate.Add(go.AddComponent<UIButton>().onClick, new EventDelegate(main, method));
            return go.transform;
        }

        // Prefabs/PopupOption: the sound toggles are not in the code, only the intro replay.
        private static GameObject PopupOption()
        {
            cPopupOption popup = Scenes.Make<cPopupOption>("PopupOption");
            Scenes.Button("ReplayIntro", popup.transform, popup, "_Button_ReShowIntro");
            return popup.gameObject;
        }
    }
}
