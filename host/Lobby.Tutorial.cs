// The lobby's tutorial: cTutorial, whose "!" markers (the exclamation art, tagged ExcObj, with the
// box that cTutorialBase adds) stand on the places not yet seen and are met by its raycast (`press
// PARENT/Exclamation_mark_effect_Obj(Clone)`, as `show` lists them), the tip popup
// (100.PopupTutorial: its label and Close), and the bottom tabs' slide-in panels
// (cButtonOnOff._listtween: BarteriaTween0, FarmTween0-1, JobTween0, ShopTween0-2) that some markers
// stand on.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlaceTutorial(cManagerMainScene main)
        {
            SlidePanels(main, _eScenePlace.Barteria, 1);
            SlidePanels(main, _eScenePlace.Farm, 2);
            SlidePanels(main, _eScenePlace.Job, 1);
            SlidePanels(main, _eScenePlace.Shop, 3);

            cTutorial tutorial = Scenes.Make<cTutorial>("Tutorial");
            tutorial._uitutoclip = new AudioClip { name = "UITutorial" };
            tutorial._popupTutorial = Engine.Asset(PopupTutorial).GetComponent<cPopupTutorial>();
        }

        /// <summary>The "!" art that the lobby's marks and the tutorials' markers copy; the project's prefab is tagged ExcObj.</summary>
        private static GameObject Exclamation()
        {
            GameObject mark = Scenes.Make("Exclamation_mark_effect_Obj");
            mark.tag = "ExcObj";
            return mark;
        }

        // Panels of the place's page that slide in again when its tab is pressed.
        private static void SlidePanels(cManagerMainScene main, _eScenePlace place, int count)
        {
            for (int i = 0; i < count; i++)
            {
                TweenPosition tween = Scenes.Make<TweenPosition>(place + "Tween" + i, main._ScrollList[(int)place]);
                tween.transform.localPosition = new Vector3(0f, -i * 300f);
                tween.from = tween.to = tween.transform.localPosition;
                tween.duration = 0.2f;
                tween.enabled = false;
                main._BottomButtonList[(int)place]._listtween.Add(tween);
            }
        }

        /// <summary>The tip popup, the same prefab in the lobby and in stage 1_1.</summary>
        internal static GameObject PopupTutorial()
        {
            cPopupTutorial popup = Scenes.Make<cPopupTutorial>("100.PopupTutorial");
            popup._labelstate = Scenes.Make<UILabel>("TutorialTip", popup.transform);
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }
    }
}
