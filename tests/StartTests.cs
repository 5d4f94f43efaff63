/*
 * Tests of the first-run save, the intro story and the loading scene. Play.Start takes a save file
 * path, or null, and an optional callback for each scene load. Engine.Reset with Scenes.Register
 * and LoadNow start a scene without Play.Start. The assembly attribute turns off parallel test
 * runs, because every test shares the static Engine, PlayerPrefs and singletons.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // First-run save, intro story and loading: scenes 0, 1 and 6.
    public class StartTests
    {
        [Fact]
        public void FirstRunSeedsTheSaveAndLaterStartsKeepIt()
        {
            // The temp file is deleted so its path is missing, which makes the start a first run.
            string save = Path.GetTempFileName();
            File.Delete(save);
            Play.Start(save);
            cRoot root = cRoot._GetInst();
            Assert.Equal("1000", PlayerPrefs.GetString("GoldKey"));
            Assert.Equal("0", PlayerPrefs.GetString("Rubykey"));
            Assert.Equal("0", PlayerPrefs.GetString("Forcekey"));
            Assert.Equal("0", PlayerPrefs.GetString("CouponKey"));
            Assert.Equal("StageOpen", PlayerPrefs.GetString("1_1"));
            Assert.Equal("True", PlayerPrefs.GetString("FarmA"));
            Assert.Equal("0", PlayerPrefs.GetString("GaugeKeyHead"));
            Assert.Equal("0", PlayerPrefs.GetString("BattleDeck_0"));
            Assert.Equal("0", PlayerPrefs.GetString("BarUseKey"));
            Assert.Equal(1000f, root._totalCoin);
            // A first run seeds 14 achievements.
            Assert.Equal(14, root._listAch.Count);

            // Coin and ruby change by these amounts: 1000 - 400 = 600 and 0 + 7 = 7, and a second
            // start reads them back from the file.
            root._SetCoin(-400);
            root._SetRuby(7);
            Play.Start(save);
            Assert.Equal(600f, cRoot._GetInst()._totalCoin);
            Assert.Equal(7, cRoot._GetInst()._totalRuby);
            Assert.Equal("StageOpen", PlayerPrefs.GetString("1_1"));
            File.Delete(save);
        }

        [Fact]
        public void ASavedSoundKeyMutesItsMixerGroup()
        {
            Play.Start(null);
            // With no saved key, no BGM volume is set on the mixer.
            Assert.False(cRoot._GetInst()._mixer.GetFloat("BGMVolume", out _));
            PlayerPrefs.SetString("BGMKey", "off");
            // Restarts the engine and loads scene 0 directly, so the saved "off" key is read on
            // start.
            Engine.Reset();
            Scenes.Register();
            Engine.LoadNow(0);
            Engine.Frame();
            // -80 dB is the mixer's silence floor; only the BGM group is muted.
            AudioMixerAssert(cRoot._GetInst(), "BGMVolume", -80f);
            Assert.False(cRoot._GetInst()._mixer.GetFloat("EffectVolume", out _));
        }

        private static void AudioMixerAssert(cRoot root, string group, float expected)
        {
            // The parameter must be reported as set before its value is compared.
            Assert.True(root._mixer.GetFloat(group, out float value));
            Assert.Equal(expected, value);
        }

        [Fact]
        public void TheStoryStepsThroughItsLinesThenLoads()
        {
            int loaded = -1;
            Play.Start(null, index => loaded = index);
            // Skip is hidden on a first run.
            Assert.Null(Play.Find("Skip"));
            string first = Enter.Label("StoryLabel");
            int height = Play.Find("StoryBox").GetComponent<UI2DSprite>().height;
            // Seven taps each bring a new line. The box grows by 50 on the sixth and returns to
            // its height after the seventh.
            for (int i = 1; i < 8; i++)
            {
                Play.Tap("Story");
                Assert.NotEqual(first, Enter.Label("StoryLabel"));
                first = Enter.Label("StoryLabel");
                if (i == 6) Assert.Equal(height + 50, Play.Find("StoryBox").GetComponent<UI2DSprite>().height);
            }
            Assert.Equal(height, Play.Find("StoryBox").GetComponent<UI2DSprite>().height);
            // No scene is loaded during the story; the eighth tap loads the loading scene with the
            // lobby as its target.
            Assert.Equal(0, loaded);
            Play.Tap("Story");
            Assert.Equal(1, loaded);
            Assert.Equal(_eGameRule.MainScene, cRoot._GetInst()._loadScene);
        }

        [Fact]
        public void LaterRunsShowSkipAndCountTheHiddenAchievement()
        {
            string save = Path.GetTempFileName();
            File.Delete(save);
            Play.Start(save);
            // The hidden achievement counts from the second start on, and its count is saved.
            Assert.Equal(0, cRoot._GetInst()._listAch[13]._Count);
            int loaded = -1;
            Play.Start(save, index => loaded = index);
            Assert.Equal(1, cRoot._GetInst()._listAch[13]._Count);
            Assert.Equal("1", PlayerPrefs.GetString("Ach_nCount"));
            Assert.True(Play.Tap("Skip"));
            Assert.Equal(1, loaded);
            File.Delete(save);
        }

        [Fact]
        public void LoadingShowsATipThenLoadsTheChosenScene()
        {
            int loaded = -1;
            Play.Start(null, index => loaded = index);
            cRoot._GetInst()._loadScene = _eGameRule.GameScene;
            // A stacked popup and a paused timeScale are set here to check that loading clears
            // both.
            cPopupAndBackKey._GetInst()._stackObject.Push(new GameObject("Popup"));
            Time.timeScale = 0f;
            SceneManager.LoadScene(1);
            Engine.Frame();
            Assert.Equal(1, loaded);
            Engine.Frame();
            // One frame after the load, timeScale is back to 1 and a tip is shown.
            Assert.Equal(1f, Time.timeScale);
            Assert.False(string.IsNullOrEmpty(Enter.Label("Tip")));
            Play.Wait(0.9f);
            // The chosen scene 3 loads between 0.9 and 1.1 seconds, and the popup stack is
            // emptied.
            Assert.Equal(1, loaded);
            Play.Wait(0.2f);
            Assert.Equal(3, loaded);
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
        }

        [Fact]
        public void LoadingWithoutARootGoesToTheLobby()
        {
            int loaded = -1;
            // With no Play.Start and no save file, no cRoot exists, and loading falls back to
            // scene 2.
            Engine.Reset();
            PlayerPrefs.file = null;
            Scenes.Register();
            Engine.sceneLoaded += index => loaded = index;
            Engine.LoadNow(1);
            Play.Wait(1.1f);
            Assert.Equal(2, loaded);
        }
    }
}
