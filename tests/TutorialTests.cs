/*
 * Drives the game through the Host helpers to check two tutorials: the lobby's per-place markers
 * and tips, tracked in cTutorial's list and saved to PlayerPrefs, and the guided placement in
 * stage 1_1. Each test calls Play.Start(null), sets or leaves the "1_1" clear flag and enters the
 * scene. It then steers only by pressing markers and tapping buttons, checking popups, the
 * back-key stack and Engine.errors.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The tutorials: the lobby places' "!" markers and tips, and the walkthrough of stage 1_1.
    public class TutorialTests
    {
        /// <summary>
        /// Matching is by prefix, so "Farm" returns both FarmTween0 and FarmTween1 marks, whose
        /// first '/' segment names the marker's parent.
        /// </summary>
        private static string[] Marks(string parent) { return Play.Marks().Where(m => m.StartsWith(parent)).ToArray(); }

        private static GameObject Popup() { return Play.Find("100.PopupTutorial(Clone)"); }

        [Fact]
        public void AFirstVisitShowsThePlacesMarkersWhoseTipsOpenOneAtATimeCloseOrGoBackAndAllSeenSaveThePlace()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            Enter.Lobby();
            // With 1_1 cleared the lobby holds 14 entries; once the Farm is saved it falls to 11.
            Assert.Equal(14, cTutorial._GetInst()._list.Count);
            Assert.True(Play.Tap("Farm"));
            Assert.Equal(new[] { "FarmTween0", "FarmTween1", "FarmTween1" }, Marks("Farm").Select(m => m.Split('/')[0]));

            // The first press opens the tip popup on top of the back-key stack and removes that
            // marker, leaving two.
            Assert.True(Play.Press(Marks("FarmTween0")[0]));
            Assert.Equal("현재 보유중인 포자를 알려줍니다. 포자를 선택하면 자세한 정보를 알 수 있어요.", Enter.Label("TutorialTip"));
            Assert.Same(Popup(), cPopupAndBackKey._GetInst()._stackObject.Peek());
            Assert.Equal(2, Marks("Farm").Length);
            // While a tip is open, another press still returns true but removes no marker.
            Assert.True(Play.Press(Marks("FarmTween1")[0]));
            Assert.Equal(2, Marks("Farm").Length);
            Assert.True(Play.Tap("Close"));
            Assert.Null(Popup());
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            // Closing empties the stack, but the place is not saved while markers remain.
            Assert.Equal(string.Empty, PlayerPrefs.GetString("TutorialFarm"));

            Assert.True(Play.Press(Marks("FarmTween1")[0]));
            Assert.Contains("통나무", Enter.Label("TutorialTip"));
            // Backing out also consumes the marker, since one more press and close leaves Farm
            // empty.
            Play.Back();
            Assert.Null(Popup());
            Assert.True(Play.Press(Marks("FarmTween1")[0]));
            Assert.True(Play.Tap("Close"));
            Assert.Empty(Marks("Farm"));
            // Only after the last marker is gone is TutorialFarm "true", and a re-entered lobby
            // shows none.
            Assert.Equal("true", PlayerPrefs.GetString("TutorialFarm"));

            Enter.Lobby();
            Assert.Empty(Marks("Farm"));
            Assert.Equal(11, cTutorial._GetInst()._list.Count);
            Assert.Empty(Engine.errors);
        }

        // Every "!" in turn: a tip's popup is closed, the numbered markers (steps 2-11) go at a press.
        private static void Follow(cTutorial tutorial, int untilIndex)
        {
            // Each pass presses the only visible marker, so exactly one must show at a time until
            // cTutorial's index reaches the given step.
            while (tutorial._index < untilIndex)
            {
                Assert.True(Play.Press(Assert.Single(Play.Marks())));
                if (Popup() != null) Assert.True(Play.Tap("Close"));
            }
        }

        [Fact]
        public void Stage1_1GuidesThePlacementOfSixMushroomsHoldsTheStartThenBeginsAndACleared1_1HasNone()
        {
            Play.Start(null);
            cMainGame main = StageTests.Enter("1_1");
            cTutorial tutorial = cTutorial._GetInst();
            // Touch input stays off until the tutorial's final steps.
            Assert.False(main._gameTouchManager.gameObject.activeSelf);
            Assert.True(Play.Press(Assert.Single(Play.Marks())));
            Assert.StartsWith("박테리아의 공격이 시작하기 전에", Enter.Label("TutorialTip"));
            Assert.True(Play.Tap("Close"));
            cNotUISlotManager menu = main._gameTouchManager._notslotManager;
            Assert.True(menu._CreateSlot.activeSelf);
            Assert.Same(main._mapManager._mapList[20], menu._MapArea);

            Follow(tutorial, 12);
            // Steps before 12 put cHead characters on these tiles, leaving six cells Crammed.
            int[] tiles = { 20, 18, 19, 21, 22, 23 };
            Assert.All(tiles, t => Assert.IsType<cHead>(main._mapManager._mapList[t]._object.GetComponent<cCharacterObject>()));
            Assert.Equal(6, main._mapManager._mapList.Count(m => m._state == eMAPSTATE.Crammed));
            Follow(tutorial, 14);
            // Through step 14 there is no Start button and waves stay off; by step 16 both touch
            // and waves are on.
            Assert.Null(Play.Find("Start"));
            Assert.False(main._waveManager.gameObject.activeSelf);
            Follow(tutorial, 16);
            Assert.True(main._gameTouchManager.gameObject.activeSelf);
            Assert.True(main._waveManager.gameObject.activeSelf);
            Play.Wait(1.5f);
            Assert.True(main._Start);
            Assert.Empty(Play.Marks());
            Assert.Empty(Engine.errors);

            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            main = StageTests.Enter("1_1");
            // A cleared 1_1 creates no cTutorial and leaves touch on from the start.
            Assert.Null(cTutorial._GetInst());
            Assert.Empty(Play.Marks());
            Assert.True(main._gameTouchManager.gameObject.activeSelf);
            Assert.Empty(Engine.errors);
        }
    }
}
