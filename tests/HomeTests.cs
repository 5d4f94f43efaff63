/*
 * Drives the lobby's Home page through the Play, Enter and Engine helpers and checks the stage map
 * and the stage popup against stage states saved in PlayerPrefs. Each test calls Play.Start, then
 * writes keys such as "1_1" with a stage state, and only then calls Enter.Lobby, so the map is
 * built from those values. The helpers read the map panel's scroll offset, the arrow's sprite and
 * the popup's bacteria grid, so the assertions compare names and labels. Every test ends by
 * checking that Engine.errors stayed empty.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The lobby's Home page: the stage map and the stage popup.
    public class HomeTests
    {
        /// <summary>
        /// Stage objects are named "Stage" followed by chapter and stage joined by an underscore,
        /// so Stage("3_30") finds "Stage3_30".
        /// </summary>
        private static cStage Stage(string name) { return Play.Find("Stage" + name).GetComponent<cStage>(); }

        /// <summary>
        /// The map panel's vertical clip offset shows where the view is scrolled; the test compares
        /// it with a stage's local y.
        /// </summary>
        private static float ViewY() { return Play.Find("StageMap").GetComponent<UIPanel>().clipOffset.y; }

        /// <summary>
        /// The name of the arrow's current sprite: "Arrow_0" while the view rests on the newest
        /// open stage, "Arrow_1" after dragging away.
        /// </summary>
        private static string Arrow() { return Play.Find("Arrow").GetComponent<UI2DSprite>().sprite2D.name; }

        [Fact]
        public void TheMapShowsEachStagesSaveAndLooksAtTheNewestOpenStageWhileLockedStagesIgnoreTaps()
        {
            Play.Start(null);
            Enter.Lobby();
            // With nothing saved, stage 1_1 shows the "Stage_N" sprite and 1_2 the locked
            // "Stage_L" sprite.
            Assert.Equal("Stage_N", Stage("1_1")._spriteicon.GetComponent<UI2DSprite>().sprite2D.name);
            Assert.Equal("Stage_L", Stage("1_2")._spriteicon.spriteName);
            Assert.Equal("90", Stage("3_30")._label.text);
            int open = 0;
            // Walks chapters 1-3 and stages 1-30, 90 stages in all, counting the open ones.
            for (int c = 1; c <= 3; c++) for (int s = 1; s <= 30; s++) if (Stage(c + "_" + s)._GetOpen()) open++;
            Assert.Equal(1, open);
            // With a single open stage the view stays at offset 0.
            Assert.Equal(0f, ViewY());

            // Saving 1_1 as cleared and 1_2 as open before the lobby is entered again makes 1_2
            // the newest open stage.
            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("1_2", "StageOpen");
            Enter.Lobby();
            Assert.True(Stage("1_1")._GetOpen() && !Stage("1_1")._clear.activeSelf);
            // Cleared 1_1 counts as open, shows no clear mark and has no UI2DSprite on its icon.
            Assert.Null(Stage("1_1")._spriteicon.GetComponent<UI2DSprite>());
            Assert.Equal("Stage_N", Stage("1_2")._spriteicon.GetComponent<UI2DSprite>().sprite2D.name);
            Assert.Equal("Stage_L", Stage("1_3")._spriteicon.spriteName);
            float y1_2 = Stage("1_2").transform.localPosition.y;
            Assert.Equal(y1_2, ViewY());
            // The house is placed 52 units above the newest open stage, here at y1_2 + 52.
            Assert.Equal(y1_2 + 52f, Play.Find("House").transform.localPosition.y);
            Assert.Equal("Arrow_0", Arrow());

            // Dragged away, the arrow turns; a tap on it brings the newest stage back.
            Play.Find("StageMap").GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, 2000f));
            // One frame lets the map see the drag and switch the arrow's sprite.
            Engine.Frame();
            Assert.Equal("Arrow_1", Arrow());
            // Tapping the arrow scrolls back to 1_2 and restores "Arrow_0".
            Assert.True(Play.Tap("Arrow"));
            Assert.Equal(y1_2, ViewY());
            Assert.Equal("Arrow_0", Arrow());

            // Locked 1_3 takes the tap but opens no popup and leaves LastClear and the root's
            // stage name empty.
            Assert.True(Play.Tap("Stage1_3"));
            Assert.Null(Play.Find("InformationPopup(Clone)"));
            Assert.Equal(string.Empty, PlayerPrefs.GetString("LastClear"));
            Assert.Equal(string.Empty, cRoot._GetInst()._stageName);
            Assert.Empty(Engine.errors);
        }

        // The bacteria in the popup's grid, in order, each with whether it wears a NEW badge.
        private static List<string> Kinds()
        {
            List<string> kinds = new List<string>();
            Transform grid = Play.Find("Barterias").transform;
            for (int i = 0; i < grid.childCount; i++)
            {
                Transform kind = grid.GetChild(i);
                // An entry ends with " NEW" only if the grid child has exactly one child and that
                // child is named "New(Clone)", giving entries like "normal_1(Clone) NEW".
                kinds.Add(kind.name + (kind.childCount == 1 && kind.GetChild(0).name == "New(Clone)" ? " NEW" : string.Empty));
            }
            return kinds;
        }

        [Fact]
        public void AnOpenStageShowsItsBacteriaWithTheirNewBadgesAndItsPerfectRewardAndStartLeavesForIt()
        {
            List<int> loaded = new List<int>();
            // The second argument records the index of each scene that is loaded.
            Play.Start(null, index => loaded.Add(index));
            Enter.Lobby();
            Assert.True(Play.Tap("Stage1_1"));
            Assert.Equal("STAGE  1", Enter.Label("StageNumber"));
            Assert.Equal(new[] { "normal_1(Clone) NEW" }, Kinds());
            // An uncleared stage shows its perfect reward as a label and the "Farm_7" sprite, with
            // the perfect check hidden.
            Assert.Equal("3 하급포자", Enter.Label("PerfectLabel"));
            Assert.Equal("Farm_7", Play.Find("PerfectReward").GetComponent<UISprite>().spriteName);
            Assert.False(Play.Find("InformationPopup(Clone)").GetComponent<cInformationPopup>()._ObjCheckPerfect.activeSelf);
            // Opening the popup flags normal_1 in the character info manager as newly met.
            Assert.True(cCharacterInfoManager._GetInst()._isNewBarteria);
            Assert.Equal(eBarteriaNUMBER.normal_1, cCharacterInfoManager._GetInst()._isNewBarteriaNumber);

            // Cleared so that only loads caused by Start are recorded.
            loaded.Clear();
            Assert.True(Play.Tap("Start"));
            Assert.Empty(Engine.errors);
            // Start loads scene 1 at once and stores stage "1_1", chapter 1, stage 1 and GameScene
            // as the scene to load next.
            Assert.Equal(new[] { 1 }, loaded);
            Assert.Equal("1_1", cRoot._GetInst()._stageName);
            Assert.Equal(1, cRoot._GetInst()._chapter);
            Assert.Equal(1, cRoot._GetInst()._stage);
            Assert.Equal(_eGameRule.GameScene, cRoot._GetInst()._loadScene);
            // After 1.2 seconds a second load, of scene 3, has followed.
            Play.Wait(1.2f);
            Assert.Equal(new[] { 1, 3 }, loaded);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void APerfectlyClearedStageShowsItsMarksButNoBadgesAndCloseShutsThePopup()
        {
            Play.Start(null);
            // Popup number 73 for stage 3_13 follows from two chapters of 30 stages plus 13.
            PlayerPrefs.SetString("3_13", "StagePerfectClear");
            Enter.Lobby();
            Assert.True(Stage("3_13")._clear.activeSelf);
            Assert.True(Play.Tap("Stage3_13"));
            Assert.Equal("STAGE  73", Enter.Label("StageNumber"));
            // A perfect clear lists three kinds in this order and none wears a NEW badge.
            Assert.Equal(new[] { "normal_5(Clone)", "medic_3(Clone)", "speed_1(Clone)" }, Kinds());
            Assert.True(Play.Find("InformationPopup(Clone)").GetComponent<cInformationPopup>()._ObjCheckPerfect.activeSelf);
            Assert.Equal("15", Enter.Label("PerfectLabel"));
            Assert.False(cCharacterInfoManager._GetInst()._isNewBarteria);

            // Close removes the popup and leaves the back-key stack empty.
            Assert.True(Play.Tap("Close"));
            Assert.Null(Play.Find("InformationPopup(Clone)"));
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            Assert.Empty(Engine.errors);
        }
    }
}
