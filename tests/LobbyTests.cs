/*
 * Covers the lobby, scene 2: reaching it from the intro, the money labels, the bottom tabs and
 * their exclamation marks, the shop shortcuts, the back key and the option popup. Most tests
 * change PlayerPrefs or the root's totals after Play.Start and before Enter.Lobby, as the lobby
 * reads them when it is built. The achievement helpers act on the root's achievement list and the
 * lobby's list of exclamation marks directly, as the achievement popup does when it opens.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The lobby (scene 2): start-up, tabs, money bar, exclamation marks, shop shortcuts, back key, options.
    public class LobbyTests
    {
        [Fact]
        public void TheIntroLeadsToTheLobbyWhichShowsTheTotalsAndOpensTheTabsOnce1_1IsCleared()
        {
            int loaded = -1;
            // Keeps the index of the last scene loaded.
            Play.Start(null, index => loaded = index);
            cRoot._GetInst()._SetRuby(7);
            cRoot._GetInst()._SetForce(3);
            // Eight taps step through the intro story; 1.2 seconds later scene 2 has loaded.
            for (int i = 0; i < 8; i++) Play.Tap("Story");
            Play.Wait(1.2f);
            Assert.Equal(2, loaded);
            Assert.Empty(Engine.errors);
            // Gold starts at 1000, while ruby and force show the 7 and 3 set before the intro.
            Assert.Equal("1000", Enter.Label("GoldLabel"));
            Assert.Equal("7", Enter.Label("RubyLabel"));
            Assert.Equal("3", Enter.Label("ForceLabel"));
            // Farm and Gold refuse taps until stage 1_1 is cleared, and the place stays Home.
            Assert.False(Play.Tap("Farm"));
            Assert.False(Play.Tap("Gold"));
            Assert.Equal(_eScenePlace.Home, cManagerMainScene._GetInst()._ePlace);

            PlayerPrefs.SetString("1_1", "StageClear");
            Enter.Lobby();
            Assert.True(Play.Tap("Farm"));
            Assert.True(Play.Tap("Gold"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ATabSwapsItsSpritesMovesTheKitThereAndTakesItsMark()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // The Job tab's new flag gives its button a mark: three children before the tab is
            // opened, two after, with the flag cleared.
            cCharacterInfoManager._GetInst()._isNewJob = true;
            cManagerMainScene main = Enter.Lobby();
            cButtonOnOff job = main._BottomButtonList[(int)_eScenePlace.Job], home = main._BottomButtonList[(int)_eScenePlace.Home];
            Assert.Equal(3, job.transform.childCount);
            Assert.True(Play.Tap("Job"));
            Assert.Equal(_eScenePlace.Job, main._ePlace);
            Assert.True(job._onObj.activeSelf && !job._offObj.activeSelf);
            Assert.True(home._offObj.activeSelf && !home._onObj.activeSelf);
            // Opening a tab scrolls the lobby panel to that tab's entry in _ScrollList and hands
            // the job manager's scroll view to the back panel.
            Assert.Equal(main._ScrollList[(int)_eScenePlace.Job].localPosition.x, main._scrollview.panel.clipOffset.x);
            Assert.Same(main._jobManager._scrollView, main._BackPanel.scrollView);
            Assert.Equal(2, job.transform.childCount);
            Assert.False(cCharacterInfoManager._GetInst()._isNewJob);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void EachMoneyChangeRecolorsThePriceButtonsButAMaxedPriceNeverTurnsAffordable()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // Spiky is saved at level 0, which 100 force can upgrade; Life is saved at 10.
            PlayerPrefs.SetString("SpikyKey", "0");
            PlayerPrefs.SetString("LifeKey", "10");
            cRoot._GetInst()._SetForce(100);
            cManagerMainScene main = Enter.Lobby();
            // Plot B is index 1 in the farm list.
            cFarm plotB = main._farmManager._listfarm[1];
            cBarInfo sword = main._barManager._infoList[(int)_eBarNUMBER.Sword], spiky = main._barManager._infoList[(int)_eBarNUMBER.Spiky];
            Assert.True(plotB._Button_BuyFalse.activeSelf && !plotB._Button_BuyTrue.activeSelf);
            Assert.True(sword._OpenFalse.activeSelf);
            Assert.True(spiky._UpGreadTrue.activeSelf);
            Assert.True(main._shopManager._Life_Upgread_False.activeSelf);

            // Each setter recolours the buttons at once, with no frame in between: 200000 coins
            // make plot B buyable, yet the Life upgrade stays in its false state.
            cRoot._GetInst()._SetCoin(200000);
            Assert.True(plotB._Button_BuyTrue.activeSelf && !plotB._Button_BuyFalse.activeSelf);
            Assert.True(main._shopManager._Life_Upgread_False.activeSelf && !main._shopManager._Life_Upgread_True.activeSelf);
            cRoot._GetInst()._SetRuby(250);
            Assert.True(sword._OpenTrue.activeSelf && !sword._OpenFalse.activeSelf);
            // _SetForce adds the amount given: 100 - 80 leaves 20, too little for Spiky.
            cRoot._GetInst()._SetForce(-80);
            Assert.True(spiky._UpGreadFalse.activeSelf && !spiky._UpGreadTrue.activeSelf);
            Assert.Equal("20", Enter.Label("ForceLabel"));
        }

        // As the achievement popup does when it opens (cPopupAchievement.Start).
        private static void OpenAchievements(cManagerMainScene main)
        {
            // Destroys each Achievement mark's object, then removes those entries from the list.
            foreach (cManagerMainScene.cExclamation mark in main._listExclamation.FindAll(m => m._place == _eScenePlace.Achievement)) Object.Destroy(mark._GetObj());
            main._listExclamation.RemoveAll(m => m._place == _eScenePlace.Achievement);
            // Object.Destroy takes effect at the end of the frame, so one frame runs before
            // children are counted.
            Engine.Frame();
        }

        private static void ReachTier(cRoot.cAchievementInfo ach)
        {
            // Sets the count one short of the current level's maximum, so the single _AddCount
            // reaches the tier; a maximum of 5 gives a count of 4 that becomes 5.
            ach._Count = ach._listGift[ach._Level]._MaxCount - 1;
            ach._AddCount();
        }

        [Fact]
        public void AnAchievementTierMarksTheIconAndHomeOncePerPlaceAndHomeTakesItsMarks()
        {
            cManagerMainScene main = Enter.ClearedLobby();
            Transform home = main._BottomButtonList[(int)_eScenePlace.Home].transform;
            ReachTier(cRoot._GetInst()._listAch[0]);
            ReachTier(cRoot._GetInst()._listAch[1]);
            // Two tiers give the achievement icon one mark, and Home gets one extra child, three
            // in all.
            Assert.Equal(1, main._objAchievement.transform.childCount);
            Assert.Equal(3, home.childCount);

            // Two Home marks side by side: each time the achievement popup took the icon's mark.
            OpenAchievements(main);
            // Once the popup has taken the icon's mark, the next tier adds a second mark to Home,
            // giving four children.
            ReachTier(cRoot._GetInst()._listAch[2]);
            OpenAchievements(main);
            Assert.Equal(4, home.childCount);
            Assert.True(Play.Tap("Home"));
            // Tapping Home removes both of its marks, back to two children.
            Assert.Equal(2, home.childCount);
        }

        [Fact]
        public void TheCountersAndTheNotEnoughGoldPopupMoveToTheShop()
        {
            cManagerMainScene main = Enter.ClearedLobby();
            UIPanel shopView = main._shopManager._scrollview.panel;
            Assert.True(Play.Tap("Ruby"));
            Assert.Equal(_eScenePlace.Shop, main._ePlace);
            Assert.Equal(main._ScrollList[(int)_eScenePlace.Shop].localPosition.x, main._scrollview.panel.clipOffset.x);
            // The Ruby counter opens the shop scrolled 260 units below the ruby section's y.
            Assert.Equal(main._shopManager._TransformRuby.localPosition.y - 260f, shopView.clipOffset.y);

            Assert.True(Play.Tap("MushRoom"));
            // The mushroom buy button opens the not-enough-gold popup, and GoShop moves to the
            // shop's gold section and empties the stack.
            Assert.True(Play.Tap("ButtonBuy(Clone)"));
            Assert.Equal("PopupGoGold(Clone)", cPopupAndBackKey._GetInst()._stackObject.Peek().name);
            Assert.True(Play.Tap("GoShop"));
            Assert.Equal(_eScenePlace.Shop, main._ePlace);
            Assert.Equal(main._shopManager._TransformGold.localPosition.y, shopView.clipOffset.y);
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            Assert.Null(Play.Find("PopupGoGold(Clone)"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void BackClosesTheNewestPopupThenDropsTheHeldCardOrTheFarmMode()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            string[] owned = { "Pipe", "Wind", "Spin", "Sticky" };
            foreach (string card in owned) PlayerPrefs.SetString("GaugeKey" + card, "0");
            // Battle deck slots 1-3 get cards "1"-"3".
            for (int i = 1; i < 4; i++) PlayerPrefs.SetString("BattleDeck_" + i, i.ToString());
            cManagerMainScene main = Enter.Lobby();
            Stack<GameObject> stack = cPopupAndBackKey._GetInst()._stackObject;

            Play.Tap("Option");
            Play.Tap("ButtonBuy(Clone)");
            // Back closes only the newest popup, PopupGoGold, leaving Option on top; the second
            // Back empties the stack.
            Play.Back();
            Assert.Equal("PopupOption(Clone)", stack.Peek().name);
            Assert.Null(Play.Find("PopupGoGold(Clone)"));
            Play.Back();
            Assert.Empty(stack);

            Play.Tap("MushRoom");
            Play.Tap("Sticky");
            // Using Sticky holds it as the chosen card; Back drops it and Sticky stays in the
            // deck.
            Play.Tap("Use");
            Assert.NotNull(main._mushroomWindow._choosetransform);
            Play.Back();
            Assert.Null(main._mushroomWindow._choosetransform);
            Assert.Equal(_MushRoomBelong.CardDeck, main._mushroomWindow._infomanager._Cardlist[(int)_eMushRoomNUMBER.Sticky]._belong);

            Play.Tap("Farm");
            // Tapping a farm plot turns on cut mode, which Back turns off.
            Play.Tap("FarmA");
            Assert.True(main._farmManager._iscut);
            Play.Back();
            Assert.False(main._farmManager._iscut);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheOptionPopupReplaysTheIntroWhichGoesOnToTheLobby()
        {
            int loaded = -1;
            Play.Start(null, index => loaded = index);
            Enter.Lobby();
            Assert.True(Play.Tap("Option"));
            Assert.Equal("PopupOption(Clone)", cPopupAndBackKey._GetInst()._stackObject.Peek().name);
            Assert.True(Play.Tap("ReplayIntro"));
            // ReplayIntro loads scene 6 at once; the replayed intro then ends in the lobby with no
            // popup left on the stack.
            Assert.Equal(6, loaded);
            for (int i = 0; i < 8; i++) Play.Tap("Story");
            Play.Wait(1.2f);
            Assert.Equal(2, loaded);
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            Assert.Empty(Engine.errors);
        }
    }
}
