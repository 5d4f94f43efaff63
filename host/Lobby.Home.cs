// The lobby's Home page: the stage map (cSaveLastState on its scroll view) with three chapters of
// 30 cStage buttons named Stage<chapter>_<stage>, the houses, the map effect and the arrow (a tap
// scrolls back to the newest stage); the clear-reward table that the stage popup reads; and the
// prefabs that a stage tap loads: the stage popup and the bacteria it lists.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        // Stages run down the map, one step apart; the last one ends near y -21000.
        private const float StageStep = 235f;

        private static void PlaceHome(cManagerMainScene main, Transform page)
        {
            main._cleardbinfo = Scenes.Make<cClearDBINFO>("ClearDB", page);

            cSaveLastState map = Scenes.Make<cSaveLastState>("StageMap", page);
            map._stageview = map.gameObject.AddComponent<UIScrollView>();
            map.gameObject.AddComponent<UIPanel>();
            map._Chapters = new Transform[3];
            for (int c = 0; c < map._Chapters.Length; c++)
            {
                Transform chapter = Scenes.Make("Chapter" + (c + 1), map.transform).transform;
                chapter.localPosition = new Vector3(0f, -c * 30 * StageStep);
                for (int s = 0; s < 30; s++) Stage(chapter, c + 1, s + 1);
                map._Chapters[c] = chapter;
            }
            map._ObjHouse = Scenes.Make<Animator>("House", map.transform).gameObject;
            map._ObjHouse2 = Scenes.Make<Animator>("House2", map.transform).gameObject;
            map._ObjMapEffect = Scenes.Make("MapEffect", map.transform);
            map._arrowSprite = Scenes.Button("Arrow", page, map, "_ButtonPositionBack").AddComponent<UI2DSprite>();
            map._arrows = new[] { new Sprite { name = "Arrow_0" }, new Sprite { name = "Arrow_1" } };
        }

        // 0.MainScene/InformationPopup: the stage's number and chapter picture, the grid of its
        // bacteria (each new one gets a copy of the NEW badge), the perfect-clear reward with its
        // check mark, and the Start and Close buttons.
        private static GameObject InformationPopup()
        {
            cInformationPopup popup = Scenes.Make<cInformationPopup>("InformationPopup");
            popup._LavelLevel = Scenes.Make<UILabel>("StageNumber", popup.transform);
            popup._mainsprite = Scenes.Make<UI2DSprite>("ChapterPicture", popup.transform);
            popup._scrollview = Scenes.Make<UIScrollView>("Barterias", popup.transform);
            popup._scrollview.gameObject.AddComponent<UIGrid>();
            popup._NewIcon = Engine.Asset(() => Scenes.Make<UISprite>("New").gameObject);
            popup._spritePerfect = Scenes.Make<UISprite>("PerfectReward", popup.transform);
            popup._lebelPerfect = Scenes.Make<UILabel>("PerfectLabel", popup.transform);
            popup._ObjCheckPerfect = Scenes.Make("PerfectCheck", popup.transform);
            popup._ObjCheckPerfect.SetActive(false);
            Scenes.Button("Start", popup.transform, popup, "_StartButton");
            Scenes.Button("Close", popup.transform, popup, "_CloseButton");
            return popup.gameObject;
        }

        private static void Stage(Transform chapter, int c, int s)
        {
            cStage stage = Scenes.Make<cStage>("Stage" + c + "_" + s, chapter);
            stage.transform.localPosition = new Vector3(0f, -(s - 1) * StageStep);
            stage.gameObject.AddComponent<BoxCollider>();
            stage._spriteicon = Scenes.Make<UISprite>("Icon", stage.transform);
            stage._label = Scenes.Make<UILabel>("Number", stage.transform);
            stage._clear = Scenes.Make("Clear", stage.transform);
            stage._clear.SetActive(false);
        }
    }
}
