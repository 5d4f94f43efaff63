// The lobby's Home page: the stage map (cSaveLastState on its scroll view) with three chapters of
// 30 cStage buttons named Stage<chapter>_<stage>, the houses, the map effect and the arrow; and the
// clear-reward table that the stage popup reads.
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
            map._arrowSprite = Scenes.Make<UI2DSprite>("Arrow", page);
            map._arrows = new[] { new Sprite { name = "Arrow_0" }, new Sprite { name = "Arrow_1" } };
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
