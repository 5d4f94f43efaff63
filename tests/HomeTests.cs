using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The lobby's Home page: the stage map and the stage popup.
    public class HomeTests
    {
        private static cStage Stage(string name) { return Play.Find("Stage" + name).GetComponent<cStage>(); }

        private static float ViewY() { return Play.Find("StageMap").GetComponent<UIPanel>().clipOffset.y; }

        private static string Arrow() { return Play.Find("Arrow").GetComponent<UI2DSprite>().sprite2D.name; }

        [Fact]
        public void TheMapShowsEachStagesSaveAndLooksAtTheNewestOpenStageWhileLockedStagesIgnoreTaps()
        {
            Play.Start(null);
            Enter.Lobby();
            Assert.Equal("Stage_N", Stage("1_1")._spriteicon.GetComponent<UI2DSprite>().sprite2D.name);
            Assert.Equal("Stage_L", Stage("1_2")._spriteicon.spriteName);
            Assert.Equal("90", Stage("3_30")._label.text);
            int open = 0;
            for (int c = 1; c <= 3; c++) for (int s = 1; s <= 30; s++) if (Stage(c + "_" + s)._GetOpen()) open++;
            Assert.Equal(1, open);
            Assert.Equal(0f, ViewY());

            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("1_2", "StageOpen");
            Enter.Lobby();
            Assert.True(Stage("1_1")._GetOpen() && !Stage("1_1")._clear.activeSelf);
            Assert.Null(Stage("1_1")._spriteicon.GetComponent<UI2DSprite>());
            Assert.Equal("Stage_N", Stage("1_2")._spriteicon.GetComponent<UI2DSprite>().sprite2D.name);
            Assert.Equal("Stage_L", Stage("1_3")._spriteicon.spriteName);
            float y1_2 = Stage("1_2").transform.localPosition.y;
            Assert.Equal(y1_2, ViewY());
            Assert.Equal(y1_2 + 52f, Play.Find("House").transform.localPosition.y);
            Assert.Equal("Arrow_0", Arrow());

            // Dragged away, the arrow turns; a tap on it brings the newest stage back.
            Play.Find("StageMap").GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, 2000f));
            Engine.Frame();
            Assert.Equal("Arrow_1", Arrow());
            Assert.True(Play.Tap("Arrow"));
            Assert.Equal(y1_2, ViewY());
            Assert.Equal("Arrow_0", Arrow());

            Assert.True(Play.Tap("Stage1_3"));
            Assert.Null(Play.Find("InformationPopup(Clone)"));
            Assert.Equal(string.Empty, PlayerPrefs.GetString("LastClear"));
            Assert.Equal(string.Empty, cRoot._GetInst()._stageName);
            Assert.Empty(Engine.errors);
        }
    }
}
