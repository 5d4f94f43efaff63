// The scenes as the build lists them, placed with the objects that the scripts read (blank art),
// and the prefabs that they load. Scene files are not written; this is their stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace Host
{
    public static class Scenes
    {
        private static readonly Dictionary<int, Action> _scenes = new Dictionary<int, Action>
        {
            { 0, PlaceStart },
            { 1, PlaceLoading },
            { 2, Lobby.Place },
            { 3, Stage.Place },
            { 4, MiniGames.PlaceBall },
            { 5, MiniGames.PlaceDefence },
            { 6, PlaceIntro },
        };

        public static bool Placed(int index) { return _scenes.ContainsKey(index); }

        // The project's layers (its settings); 8 (the bars' touch areas), 12 (board tiles) and 16 are
        // used by number only.
        private static readonly string[] _layers = { "Default", null, null, null, null, null, null, null, null, "Ground_MonsterLayer",
            "Ground_PlayerLayer", "Wall_Layer", null, "Eye_Layer", "Shadow_Layer", "ObjectLayer", null, "Objects", "Effect_Layer", "MiniGame_Layer", "MiniGame_Ball" };

        public static void Register()
        {
            _layers.CopyTo(Engine.layerNames, 0);
            foreach (KeyValuePair<int, Action> scene in _scenes) Engine.RegisterScene(scene.Key, scene.Value);
            Lobby.Prefabs();
            Stage.Prefabs();
        }

        public static GameObject Make(string name, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent;
            return go;
        }

        public static T Make<T>(string name, Transform parent = null) where T : Component
        {
            return Make(name, parent).AddComponent<T>();
        }

        /// <summary>A tappable button whose UIButton calls that method by name.</summary>
        public static GameObject Button(string name, Transform parent, MonoBehaviour target, string method)
        {
            GameObject go = Make(name, parent);
            go.AddComponent<BoxCollider>();
            EventDelegate.Add(go.AddComponent<UIButton>().onClick, new EventDelegate(target, method));
            return go;
        }

        // Each scene's file adds its entry above: 2 Lobby.Place, 3 Stage.Place, 4 and 5 MiniGames.

        // Scene 0: cRoot, kept across scenes with the popup stack (and its option popups for the
        // stage and the mini games), and the intro story.
        private static void PlaceStart()
        {
            GameObject root = Make("Root");
            root.AddComponent<cRoot>()._mixer = new AudioMixer();
            cPopupAndBackKey popups = root.AddComponent<cPopupAndBackKey>();
            popups._optionPopup = Engine.Asset(() => Make<cPopupOption>("PopupGameOption").gameObject);
            popups._optionMiniPopup = Engine.Asset(() => Make<cPopupOption>("PopupMiniGameOption").gameObject);
            PlaceIntro();
        }

        // Scenes 0 and 6: the story box with its label, the skip button and the story's animation.
        private static void PlaceIntro()
        {
            cIntro intro = Make<cIntro>("Intro");
            UI2DSprite box = Make<UI2DSprite>("StoryBox", intro.transform);
            intro._label = Make<UILabel>("StoryLabel", box.transform);
            intro._Button_Skip = Button("Skip", intro.transform, intro, "_ChangeScene");
            Make<StoryClip>("Story", intro.transform)._intro = intro;
        }

        // Scene 1: the loading tip.
        private static void PlaceLoading()
        {
            Make<cLoding>("Loading")._label = Make<UILabel>("Tip");
        }
    }
}
