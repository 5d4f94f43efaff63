/*
 * Tests of stage play in scene 3, driven frame by frame through the Host Engine. The internal
 * helpers Enter, Loaded, StartGame, KillAll, Invade, Die and ClearStage carry the usual order:
 * enter, tap Start, wait for the first wave, then kill or let bacteria fall. The tests check state
 * on cMainGame, its wave, touch and sound managers, cGameUIManager and the saved PlayerPrefs
 * strings. Timings are in seconds of game time passed to Play.Wait, so the asserted counts depend
 * on the stage data's wave timing.
 */
using System.Linq;
using GoogleMobileAds.Api;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Stage play (scene 3): start, waves, fail, continue, clear, the end buttons, pause and music.
    public class StageTests
    {
        /// <summary>Goes to the stage as the lobby does and runs frames until it is placed and started.</summary>
        internal static cMainGame Enter(string stage)
        {
            Stage.Enter(stage);
            return Loaded();
        }

        /// <summary>Runs frames through the loading scene until stage play is placed and started.</summary>
        internal static cMainGame Loaded()
        {
            while (Engine.scene == 3) Engine.Frame();
            while (Engine.scene != 3) Engine.Frame();
            // The loops above first wait out any scene 3 that is still running, as when Restart or
            // Next leaves one. They then wait for the new scene 3, and two more frames follow
            // before the singleton is read.
            Engine.Frame();
            Engine.Frame();
            return cMainGame._GetInst();
        }

        /// <summary>The start button, then the ready-set-go.</summary>
        internal static void StartGame()
        {
            Assert.True(Play.Tap("Start"));
            // 1.5 seconds is the length of the ready-set-go; the first test sees _Start set after
            // the same wait.
            Play.Wait(1.5f);
        }

        /// <summary>
        /// Throws if no object has that name, because Find then returns null.
        /// </summary>
        private static string Label(string name) { return Play.Find(name).GetComponent<UILabel>().text; }

        [Fact]
        public void AStageStartsWithItsLabelBarMapAndPipesAndTouchWaitsForStart()
        {
            Play.Start(null);
            // A fresh sword bar is set so the stage spawns a SwordBar for both touch sides.
            cRoot._GetInst()._bar = new cSwordInfomation();
            cRoot._GetInst()._SetLife(70);
            // Stage 2_5 is numbered 35, since chapter 2 continues from 30 (2_1 is 31).
            cMainGame main = Enter("2_5");
            Assert.Equal("STAGE  35", Label("StageLevel"));
            Assert.Equal("70", Label("Life"));
            Assert.Equal("Map2_BackGround", main._spriteMaps[0].sprite.name);
            Assert.NotNull(Play.Find("SwordBar(Clone)"));
            Assert.IsType<cSwordBar>(main._gameTouchManager._leftbartouch._bar);
            Assert.IsType<cSwordBar>(main._gameTouchManager._rightbartouch._bar);
            Animator[] pipes = main._waveManager._cPipe.Select(p => p._GetAnimator()).ToArray();
            // The pipes are triggered in a stagger: the first on entry, the second after 0.3
            // seconds, the third later. After 1.8 seconds each pipe has exactly one "_start".
            Assert.Equal(new[] { 1, 0 }, new[] { pipes[0].triggers.Count, pipes[1].triggers.Count });
            Play.Wait(0.3f);
            Assert.Equal(new[] { 1, 1, 0 }, new[] { pipes[0].triggers.Count, pipes[1].triggers.Count, pipes[2].triggers.Count });
            Play.Wait(1.5f);
            Assert.All(pipes, p => Assert.Equal("_start", Assert.Single(p.triggers)));

            cBarBase left = main._gameTouchManager._leftbartouch._bar;
            // Before Start is tapped, a touch leaves the bar idle.
            Stage.Touch(BARTYPE.LEFT);
            Assert.Equal(_eBarState.IDLE, left._state);
            Assert.True(Play.Tap("Start"));
            Assert.Null(Play.Find("Start"));
            // Tapping Start enables every touch collider at once, even before the ready-set-go
            // ends.
            Assert.All(main._TouchColliders, c => Assert.True(c.enabled));
            Assert.Equal("_Start", Assert.Single(Play.Find("ReadySetGo").GetComponent<Animator>().triggers));
            Play.Wait(1.5f);
            Assert.True(main._Start);
            Assert.Null(Play.Find("ReadySetGo"));
            Stage.Touch(BARTYPE.LEFT);
            // Only after the go does a touch raise the bar.
            Assert.Equal(_eBarState.UP, left._state);
            Assert.Empty(Engine.errors);
        }

        /// <summary>Every bacterium on the field takes a deadly hit, as from a mushroom.</summary>
        internal static void KillAll()
        {
            // Iterates a copy, so the field list can change while the 9999 hits land.
            foreach (GameObject go in cMainGame._GetInst()._waveManager._Barterias.ToArray()) go.GetComponent<cBarteriaBase>()._HpDown(9999, _eEffectSTATE.NULL);
            // One frame lets the deaths take effect.
            Engine.Frame();
        }

        // 1_1: Appear 2, IfTime 3, Appear 3, IfNextRound 1, Warning, Appear 4, IfNextRound 0, Final, Appear 5.
        [Fact]
        public void TheWavesBringTheDataFilesBacteriaInOrderWithBannersAndProgress()
        {
            Play.Start(null);
            cMainGame main = Enter("1_1");
            cWaveManager wave = main._waveManager;
            TweenFill progress = cGameUIManager._GetInst()._uiProgression._tweenfill;
            // The stage data holds two banner entries, Warning and Final, and one wave icon is
            // placed for each.
            Assert.Equal(2, wave._stageList.Count(e => e is cWarning || e is cFinal));
            Assert.Equal(2, Engine.Objects().Count(go => go.name == "WaveIcon(Clone)"));
            StartGame();
            Play.Wait(0.6f);
            Assert.Equal(2, wave._monsterLive);
            Assert.All(wave._Barterias, b => Assert.Equal(eBarteriaNUMBER.normal_1, b.GetComponent<cBarteriaBase>()._number));
            // 1_1 has 2 + 3 + 4 + 5 = 14 bacteria. With 2 appeared, the bar heads to 1 - 2/14.
            Assert.Equal(1f - 2f / 14f, progress.to, 4);
            Play.Wait(2.5f);
            // IfTime 3 holds the second group back until about 4.7 seconds after start.
            Assert.Equal(2, wave._monsterLive);
            Play.Wait(1.6f);
            Assert.Equal(5, wave._monsterLive);
            Play.Wait(1f);
            // Index 3 is IfNextRound 1, and no banner shows while bacteria are still alive.
            Assert.Equal(3, wave._stageIndex);
            Assert.Null(Play.Find("Warning(Clone)"));
            KillAll();
            Play.Wait(0.1f);
            // Clearing the field passes IfNextRound, and the Warning banner shows before Appear 4.
            Assert.NotNull(Play.Find("Warning(Clone)"));
            Play.Wait(1.6f);
            Assert.Equal(4, wave._monsterLive);
            Play.Wait(2f);
            Assert.Null(Play.Find("Warning(Clone)"));
            KillAll();
            Play.Wait(0.1f);
            Assert.NotNull(Play.Find("Final(Clone)"));
            Play.Wait(2.1f);
            Assert.Equal(5, wave._monsterLive);
            // All 14 have appeared, so the bar heads to 0. Living bacteria still keep the clear
            // screen closed.
            Assert.Equal(0f, progress.to, 4);
            Assert.False(cGameUIManager._GetInst()._GameClearUI.activeSelf);
            Assert.Empty(Engine.errors);
        }

        /// <summary>The first n bacteria on the field fall into the village.</summary>
        internal static void Invade(int n)
        {
            // Takes a copy of the first n, then sends the village's trigger message with each
            // collider, as a physics contact would.
            foreach (GameObject go in cMainGame._GetInst()._waveManager._Barterias.Take(n).ToArray())
                Engine.SendMessage(Play.Find("Village"), "OnTriggerEnter2D", go.GetComponent<Collider2D>());
            Engine.Frame();
        }

        /// <summary>Life 40 and 1_1's first five: two fall in, then two of the next three, the second deadly.</summary>
        internal static cMainGame Die()
        {
            // Life 40 reaches -10 after the fifth fall in the next test. The fourth fall here is
            // the deadly one.
            cRoot._GetInst()._SetLife(40);
            cMainGame main = Enter("1_1");
            StartGame();
            // 0.6 seconds brings the first Appear 2.
            Play.Wait(0.6f);
            Invade(2);
            Play.Wait(4f);
            Invade(2);
            return main;
        }

        [Fact]
        public void LifeAtZeroStopsPlayAndOpensTheFailScreenOnceAfterThreeSeconds()
        {
            Play.Start(null);
            cMainGame main = Die();
            // A fall after death still lowers life, but the label does not go below "0".
            Invade(1);
            Assert.Equal(-10f, main._GetLife());
            Assert.Equal("0", Label("Life"));
            // Death turns off the wave and touch managers and plays the death sound once.
            Assert.False(main._waveManager.gameObject.activeSelf);
            Assert.False(main._gameTouchManager.gameObject.activeSelf);
            Assert.NotNull(Play.Find("DieEffect"));
            Assert.Single(main._ManagerSound._GetSound().played, main._ManagerSound._GameDeath);
            // The fail screen opens after 3 seconds, not at 2.9.
            Play.Wait(2.9f);
            Assert.Null(Play.Find("FailUI"));
            Play.Wait(0.2f);
            Assert.NotNull(Play.Find("FailUI"));
            // The fail screen shows the clear rewards, with the gold in colour markup, but pays
            // nothing; gold stays at 1000.
            Assert.Equal("[FFE300FF]310[FFFFFFFF] 골드", Play.Find("Reward0").GetComponent<cClearObject>()._labelCount.text);
            Assert.Contains("가시 버섯", Play.Find("Reward1").GetComponent<cClearObject>()._labelCount.text);
            Assert.Equal(1000f, cRoot._GetInst()._totalCoin);
            Assert.Empty(Engine.errors);
        }

        // Die() dies at entry 3 (IfNextRound), so the continue rewinds to entry 2 (Appear 3).
        [Fact]
        public void AWatchedVideoClearsTheFieldRestoresLifeAndReplaysFromTheLastAppearOnceARun()
        {
            Play.Start(null);
            cMainGame main = Die();
            TweenFill progress = cGameUIManager._GetInst()._uiProgression._tweenfill;
            // Five of 14 have appeared at death, and four have fallen, so one is left on the
            // field.
            Assert.Equal(1f - 5f / 14f, progress.to, 4);
            GameObject left = Assert.Single(main._waveManager._Barterias);
            Play.Wait(3.1f);
            // The gold text is kept for comparison with the second fail screen.
            string gold = Play.Find("Reward0").GetComponent<cClearObject>()._labelCount.text;
            Assert.True(Play.Tap("Continue"));
            Assert.False(left.activeSelf);
            Assert.Null(Play.Find("FailUI"));
            Assert.Equal("40", Label("Life"));
            // The continue rewinds the wave index and the progress bar to Appear 3, and restores
            // life to 40.
            Assert.Equal(2, main._waveManager._stageIndex);
            Assert.Equal(1f - 2f / 14f, progress.to, 4);
            Assert.Equal("_Continue", Play.Find("ReadySetGo").GetComponent<Animator>().triggers.Last());
            Play.Wait(1.5f);
            Assert.True(main._waveManager.gameObject.activeSelf);
            Play.Wait(1.1f);
            // Appear 3 comes back 2.6 seconds after the continue.
            Assert.Equal(3, main._waveManager._monsterLive);
            Assert.Equal(1f - 5f / 14f, progress.to, 4);

            // Four more falls take life from 40 to 0 again.
            Invade(3);
            Play.Wait(1.8f);
            Invade(1);
            Play.Wait(3.1f);
            Assert.NotNull(Play.Find("FailUI"));
            Assert.Equal(gold, Play.Find("Reward0").GetComponent<cClearObject>()._labelCount.text);
            // After one continue the button shows the greyed sprite; tapping it keeps the fail
            // screen and the count at 1.
            Assert.Equal("UpgreadNot", Play.Find("Continue").GetComponent<UISprite>().spriteName);
            Play.Tap("Continue");
            Assert.NotNull(Play.Find("FailUI"));
            Assert.Equal(1, main._ContinueCount);

            // 1_16's clear reward opens a job: its slot keeps one job sprite through both fail screens.
            cRoot._GetInst()._SetLife(1);
            Enter("1_16");
            StartGame();
            Play.Wait(0.6f);
            Invade(1);
            Play.Wait(3.1f);
            Assert.True(Play.Tap("Continue"));
            Play.Wait(2.6f);
            Invade(1);
            Play.Wait(3.1f);
            Assert.Equal("빵집 오픈", Play.Find("Reward1").GetComponent<cClearObject>()._labelCount.text);
            // The reward icon keeps exactly one sprite component after the second fail screen.
            Assert.Single(Play.Find("Reward1/Icon").GetComponents<UI2DSprite>());
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void WithNoVideoTheContinueIsOffAndAVideoClosedEarlyEndsTheRun()
        {
            Play.Start(null);
            // With no video fill, the continue button is disabled.
            RewardBasedVideoAd.Instance.noFill = true;
            Die();
            Play.Wait(3.1f);
            Assert.False(Play.Find("Continue").GetComponent<UIButton>().enabled);

            Play.Start(null);
            // A video closed early does not count as a continue: the run stays dead and the fail
            // screen stays open.
            RewardBasedVideoAd.Instance.closedEarly = true;
            cMainGame main = Die();
            Play.Wait(3.1f);
            Assert.True(Play.Tap("Continue"));
            Assert.NotNull(Play.Find("FailUI"));
            Assert.Equal(0, main._ContinueCount);
            Assert.True(main._GetLife() <= 0f);
            Assert.False(main._waveManager.gameObject.activeSelf);
            Assert.Empty(Engine.errors);
        }

        /// <summary>Kills the bacteria as they come until the clear screen opens.</summary>
        internal static void ClearStage()
        {
            // Bounded at 400 rounds of 0.25 seconds, 100 seconds of play, before the clear screen
            // must show.
            for (int i = 0; i < 400 && Play.Find("ClearUI") == null; i++)
            {
                KillAll();
                Play.Wait(0.25f);
            }
            Assert.NotNull(Play.Find("ClearUI"));
        }

        // 1_1 pays 310 gold, one Spiky mushroom, and for a perfect clear 3 low spores; 10 kill gold a bacterium.
        [Fact]
        public void AFirstClearPaysAndOpensTheNextStageAndAReplayPaysKillGoldAndTheMissingPerfectReward()
        {
            int loaded = -1;
            // The callback records the index of each scene load.
            Play.Start(null, index => loaded = index);
            // Zero low spores, so the later perfect reward leaves exactly 3.
            PlayerPrefs.SetString("KindLowClass", "0");
            cRoot root = cRoot._GetInst();
            Enter("1_1");
            StartGame();
            Play.Wait(0.1f);
            // One fall spoils the perfect clear, so the perfect reward shows as not obtained.
            Invade(1);
            ClearStage();
            // The first clear pays 310 gold plus 10 for each of the 13 bacteria killed.
            Assert.Equal(1000f + 310f + 130f, root._totalCoin);
            Assert.Equal("1", PlayerPrefs.GetString("GaugeKeySpiky"));
            Assert.Equal("미획득", Play.Find("Reward2").GetComponent<cClearObject>()._labelCount.text);
            Assert.Equal("StageClear", PlayerPrefs.GetString("1_1"));
            Assert.Equal("StageOpen", PlayerPrefs.GetString("1_2"));
            // Achievements 2 and 11 count this clear; achievement 3 waits for the perfect one.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { root._listAch[2]._Count, root._listAch[3]._Count, root._listAch[11]._Count });

            // Restart goes through a new scene load, so Loaded waits for the new stage.
            Assert.True(Play.Tap("Restart"));
            Loaded();
            Assert.Equal("STAGE  1", Label("StageLevel"));
            StartGame();
            ClearStage();
            // The replay pays only kill gold, 14 × 10 = 140, and adds the missing perfect reward
            // of 3 spores. The Spiky mushroom is not paid again.
            Assert.Equal(1440f + 140f, root._totalCoin);
            Assert.Equal("1", PlayerPrefs.GetString("GaugeKeySpiky"));
            Assert.Equal("3", PlayerPrefs.GetString("KindLowClass"));
            Assert.Equal("StagePerfectClear", PlayerPrefs.GetString("1_1"));
            Assert.Equal(new[] { 1, 1, 1 }, new[] { root._listAch[2]._Count, root._listAch[3]._Count, root._listAch[11]._Count });

            // Home loads the loading scene at once, and the lobby, scene 2, after about a second.
            Assert.True(Play.Tap("Home"));
            Assert.Equal(_eGameRule.MainScene, root._loadScene);
            Assert.Equal(1, loaded);
            Play.Wait(1.1f);
            Assert.Equal(2, loaded);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void NextAfterAReplayOfTheLastStageOfAChapterPlaysTheFirstOfTheNext()
        {
            Play.Start(null);
            // 1_30 is already cleared and 2_1 open, so this run is a replay of the chapter's last
            // stage.
            PlayerPrefs.SetString("1_30", "StageClear");
            PlayerPrefs.SetString("2_1", "StageOpen");
            Enter("1_30");
            StartGame();
            ClearStage();
            // The replay keeps the stage number 30 until Next is tapped.
            Assert.Equal(30, cRoot._GetInst()._stage);
            Assert.True(Play.Tap("Next"));
            Assert.Equal(_eGameRule.GameScene, cRoot._GetInst()._loadScene);
            cMainGame main = Loaded();
            Assert.Equal("2_1", cRoot._GetInst()._stageName);
            // Next moves to 2_1, stage 31, with chapter 2's map.
            Assert.Equal("STAGE  31", Label("StageLevel"));
            Assert.Equal("Map2_BackGround", main._spriteMaps[0].sprite.name);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheChaptersMusicPlaysAndTheOptionButtonPausesUntilTheBackKeyClosesItsPopup()
        {
            Play.Start(null);
            cMainGame main = Enter("1_1");
            // Chapter 1 plays the first BGM clip, from entry on.
            Assert.Same(main._ManagerSound._BGM[0], main._ManagerSound._bgmSource.clip);
            Assert.True(main._ManagerSound._bgmSource.isPlaying);
            StartGame();
            Play.Wait(0.1f);
            Assert.Equal(1, main._waveManager._monsterLive);
            Assert.True(Play.Tap("Option"));
            // The option popup sets timeScale to 0, so no bacteria appear during the wait.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("PopupGameOption(Clone)", cPopupAndBackKey._GetInst()._stackObject.Peek().name);
            Play.Wait(2f);
            Assert.Equal(1, main._waveManager._monsterLive);
            Play.Back();
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            // Closing the popup with back restores timeScale to 1, and waves resume.
            Assert.Equal(1f, Time.timeScale);
            Play.Wait(2f);
            Assert.True(main._waveManager._monsterLive > 1);
            Assert.Empty(Engine.errors);
        }
    }
}
