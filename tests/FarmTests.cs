/*
 * Drives the lobby's farm through taps and saved prefs, checking plot states, labels, the popup
 * stack, spore stock and card pieces. Plot A's growth lives in two prefs: FarmA_Time holds the end
 * time as DateTime text, and FarmA_Compensation holds the culture's type name. Growing writes both
 * before the lobby loads, so plot A starts already working or already grown. A plot moves among
 * the Idle, Working, Gifting and Delete states through taps on FarmA and the farm buttons. Each
 * test ends with no popup left open and no engine errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The farm (jobs D20-D25): buy a plot, spore info, plant, finish now, harvest, delete.
    public class FarmTests
    {
        /// <summary>
        /// Open popups, newest on top, as the back-key manager stacks them.
        /// </summary>
        private static Stack<GameObject> Popups { get { return cPopupAndBackKey._GetInst()._stackObject; } }

        // A lobby (not yet on the farm) whose plot A grows that culture until the saved end time, that many seconds away.
        private static cFarm Growing(string culture, double seconds)
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // DateTime.ToString uses the current culture. The restart test shows the farm can
            // still read such text after the culture changes.
            PlayerPrefs.SetString("FarmA_Time", DateTime.Now.AddSeconds(seconds).ToString());
            // Uses the nested Outer+Inner type-name form, the same text the farm saves after
            // planting.
            PlayerPrefs.SetString("FarmA_Compensation", "cFarmManager+" + culture);
            return Enter.Lobby()._farmManager._listfarm[0];
        }

        [Fact]
        public void APlotsBuyButtonBuysItWithEnoughOfItsCurrencyAndOffersTheNextPlot()
        {
            cManagerMainScene main = Enter.ClearedLobby();
            Play.Tap("Farm");
            // Only the next plot in line offers a buy button; C's button appears once B is bought.
            Assert.Null(Play.Find("FarmCBuy"));
            Assert.True(Play.Tap("FarmBBuy"));
            Assert.Equal("PopupGoGold(Clone)", Popups.Peek().name);
            Play.Tap("Close");
            // Plot G is paid in rubies, so the ruby not-enough popup opens.
            Assert.True(Play.Tap("FarmGBuy"));
            Assert.Equal("PopupGoRuby(Clone)", Popups.Peek().name);
            Play.Tap("Close");
            Assert.Empty(Popups);

            // _SetCoin adds, so the 1000 held plus 4000 makes 5000, and paying 3000 leaves the
            // 2000 the label shows.
            cRoot._GetInst()._SetCoin(4000);
            Play.Tap("FarmBBuy");
            Assert.Equal("3000", Enter.Label("PlotPrice"));
            Play.Tap("Buy");
            Assert.Equal("True", PlayerPrefs.GetString("FarmB"));
            Assert.Equal("2000", Enter.Label("GoldLabel"));
            // The bought plot is ready to plant.
            Assert.Equal(cFarm._FarmState.Idle, main._farmManager._listfarm[1]._state);
            Assert.Null(Play.Find("FarmBBuy"));
            Assert.NotNull(Play.Find("FarmCBuy"));
            Assert.Empty(Popups);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ATapOnASporeShowsItsGrowTimeCardsAndStock()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // Two middle spores in stock, which the popup's count label repeats.
            PlayerPrefs.SetString("KindMiddleClass", "2");
            Enter.Lobby();
            Play.Tap("Farm");
            Assert.True(Play.Tap("MiddleClass"));
            cFarmPopupCulture info = Play.Find("PopupFarmCulture(Clone)").GetComponent<cFarmPopupCulture>();
            Assert.Equal("중급 포자", info._LabelTitle.text);
            Assert.Equal("300분", info._LabelTime.text);
            Assert.Equal("2", info._LabelCultureCount.text);
            // This spore shows the second card image and hides the third.
            Assert.True(info._LabelCardImage2.gameObject.activeInHierarchy);
            Assert.False(info._LabelCardImage3.gameObject.activeInHierarchy);
            Assert.Equal("x20", info._LabelCardCount2.text);
            Play.Tap("Close");
            Assert.Empty(Popups);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void APlantedSporeGrowsFromItsSavedEndTimeAcrossARestart()
        {
            // A real save file lets the growing plot outlive each Play.Start below; finally
            // deletes it.
            string save = Path.GetTempFileName();
            try
            {
                Play.Start(save);
                PlayerPrefs.SetString("1_1", "StageClear");
                PlayerPrefs.SetString("KindLowClass", "1");
                cFarmManager farm = Enter.Lobby()._farmManager;
                cFarm a = farm._listfarm[0];
                Play.Tap("Farm");
                Play.Tap("FarmA");
                // Tapping empty plot A enters planting mode, with the first spore kind
                // highlighted.
                Assert.True(farm._lisfkind[0]._choiceImage.activeSelf);
                Assert.False(farm._lisfkind[1]._choiceImage.activeSelf);
                // None in stock: the tap plants nothing and only leaves the mode.
                Play.Tap("MiddleClass");
                Assert.False(farm._iscut);
                Assert.Equal(cFarm._FarmState.Idle, a._state);

                CultureInfo culture = CultureInfo.CurrentCulture;
                // Plants under ko-KR, so the end time is saved in that culture's date format; the
                // original is restored after the restart reads it.
                CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
                Play.Tap("FarmA");
                Play.Tap("LowClass");
                Assert.Equal("0", PlayerPrefs.GetString("KindLowClass"));
                Assert.Equal("0", farm._lisfkind[0]._labelcount.text);
                // A low spore grows for 3600 seconds; the range allows for the time spent between
                // planting and the check.
                Assert.InRange((Convert.ToDateTime(PlayerPrefs.GetString("FarmA_Time")) - DateTime.Now).TotalSeconds, 3598, 3600);
                Assert.Equal("cFarmManager+cCulture1", PlayerPrefs.GetString("FarmA_Compensation"));
                Assert.Equal(cFarm._FarmState.Working, a._state);
                Assert.NotNull(Play.Find("Baby(Clone)"));
                Assert.Equal("59분59초", a._LabelTime.text);
                // Both this 6 for 3599 seconds and the 3 for 1500 seconds below match a count of
                // started ten-minute blocks.
                Assert.Equal("6", a._LabelcompletionSign.text);
                Play.Wait(1f);
                Assert.Equal("59분58초", a._LabelTime.text);

                // The phone's language changes before the restart: the saved end time still reads.
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                Play.Start(save);
                a = Enter.Lobby()._farmManager._listfarm[0];
                CultureInfo.CurrentCulture = culture;
                // Only the leading digits are checked, since seconds pass during the restart.
                Assert.StartsWith("59분5", a._LabelTime.text);

                // Rewritten under the restored culture: 1500 seconds shows 24 minutes and some
                // seconds, with a sign of 3.
                PlayerPrefs.SetString("FarmA_Time", DateTime.Now.AddSeconds(1500).ToString());
                Play.Start(save);
                a = Enter.Lobby()._farmManager._listfarm[0];
                Assert.Equal(cFarm._FarmState.Working, a._state);
                Assert.StartsWith("24분5", a._LabelTime.text);
                Assert.Equal("3", a._LabelcompletionSign.text);

                // Under a minute left, only the seconds show.
                PlayerPrefs.SetString("FarmA_Time", DateTime.Now.AddSeconds(30).ToString());
                Play.Start(save);
                a = Enter.Lobby()._farmManager._listfarm[0];
                // 30 seconds less one or two elapsed gives 28 or 29.
                Assert.Matches("^2[89]초$", a._LabelTime.text);
                Assert.Empty(Engine.errors);
            }
            finally
            {
                File.Delete(save);
            }
        }

        [Fact]
        public void FinishingNowCostsARubyPerTenMinutesLeftOrOpensTheNotEnoughPopup()
        {
            cFarm a = Growing("cCulture1", 1500);
            Play.Tap("Farm");
            cRoot._GetInst()._SetRuby(2);
            Assert.True(Play.Tap("FarmA"));
            // 1500 seconds is 25 minutes, or three started ten-minute blocks, so three rubies.
            Assert.Equal("3", Enter.Label("CompletePrice"));
            Play.Tap("Complete");
            Assert.Equal("PopupGoRuby(Clone)", Popups.Peek().name);
            // Only the ruby popup is open; the finish popup has already closed.
            Assert.Single(Popups);
            Assert.Equal(cFarm._FarmState.Working, a._state);
            Play.Tap("Close");

            // Adds 5 to the 2 given above, making 7; paying 3 leaves 4.
            cRoot._GetInst()._SetRuby(5);
            Play.Tap("FarmA");
            Play.Tap("Complete");
            Assert.Equal("4", Enter.Label("RubyLabel"));
            // Finishing jumps straight to Gifting: one gift appears under _transgift and the
            // growing sprite is removed.
            Assert.Equal(cFarm._FarmState.Gifting, a._state);
            Assert.Equal(1, a._transgift.childCount);
            Assert.Null(Play.Find("Baby(Clone)"));
            Assert.Empty(Popups);
            Assert.Empty(Engine.errors);
        }

        private static int Pieces()
        {
            int sum = 0;
            // Sums the saved piece counts for the first 18 card numbers. The index is cast to
            // _eMushRoomNUMBER so the key uses the value's name, and unset keys read "" and are
            // skipped.
            for (int i = 0; i < 18; i++)
            {
                string saved = PlayerPrefs.GetString("GaugeKey" + (_eMushRoomNUMBER)i);
                if (saved != string.Empty) sum += int.Parse(saved);
            }
            return sum;
        }

        [Fact]
        public void AGrownPlotShowsItsGiftWhoseCardsAreRevealedOneByOneAndPaid()
        {
            // An end time 10 seconds in the past means the plot loads already grown, and the lobby
            // flags the farm tab.
            cFarm a = Growing("cCulture2", -10);
            Assert.Equal(cFarm._FarmState.Gifting, a._state);
            Assert.Equal(1, a._transgift.childCount);
            Assert.True(cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Farm));
            Play.Tap("Farm");
            int before = Pieces();

            // Harvesting clears both prefs, adds one to achievement 12 and pays all 40 pieces at
            // once, before any card is revealed.
            Assert.True(Play.Tap("FarmA"));
            Assert.Equal(cFarm._FarmState.Idle, a._state);
            Assert.Equal("", PlayerPrefs.GetString("FarmA_Time"));
            Assert.Equal("", PlayerPrefs.GetString("FarmA_Compensation"));
            Assert.Equal(1, cRoot._GetInst()._listAch[12]._Count);
            Assert.Equal(before + 40, Pieces());
            Play.Wait(1f);
            Assert.Equal("1", Enter.Label("CardsLeft"));
            Assert.Equal("+20", Enter.Label("GiftPieces"));
            // The count does not drop at the tap itself, only after the second of waiting that
            // follows it.
            Play.Tap("GiftTouch");
            Assert.Equal("1", Enter.Label("CardsLeft"));
            Play.Wait(1f);
            Assert.Equal("0", Enter.Label("CardsLeft"));
            // With no cards left, one tap shows the summary border and the next closes the gift
            // popup.
            Play.Tap("GiftTouch");
            Assert.NotNull(Play.Find("TopBorder"));
            Play.Tap("GiftTouch");
            Assert.Empty(Popups);
            Assert.Null(Play.Find("PopupFarmGift(Clone)"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void DeleteModeClearsAGrowingPlotAndASecondPressLeavesIt()
        {
            cFarm a = Growing("cCulture3", 3000);
            Play.Tap("Farm");
            // Delete mode marks the growing plot with its delete sign; pressing again returns it
            // to Working.
            Play.Tap("FarmDelete");
            Assert.Equal(cFarm._FarmState.Delete, a._state);
            Assert.True(a._ObjDeletesign.activeSelf);
            Play.Tap("FarmDelete");
            Assert.Equal(cFarm._FarmState.Working, a._state);
            Assert.False(a._ObjDeletesign.activeSelf);

            Play.Tap("FarmDelete");
            // In delete mode, a tap on the plot asks for confirmation instead of opening the plot.
            Play.Tap("FarmA");
            Assert.Equal("PopupFarmDelete(Clone)", Popups.Peek().name);
            Play.Tap("ConfirmDelete");
            Assert.Equal(cFarm._FarmState.Idle, a._state);
            Assert.Equal("", PlayerPrefs.GetString("FarmA_Time"));
            Assert.Equal("", PlayerPrefs.GetString("FarmA_Compensation"));
            Assert.Null(Play.Find("Baby(Clone)"));
            // A cleared plot hides its timer and shows its empty-plot sign.
            Assert.False(a._timeBorderObj.activeSelf);
            Assert.True(a._Objsign.activeSelf);
            Assert.Empty(Popups);
            // The cleared spore's countdown ends with it: a new one there counts a second a second.
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            Play.Tap("FarmA");
            Play.Tap("LowClass");
            Play.Wait(1f);
            // 3600 seconds planted and one second waited shows 59 minutes 58 seconds, the same
            // reading as a fresh planting.
            Assert.Equal("59분58초", a._LabelTime.text);
            Assert.Empty(Engine.errors);
        }
    }
}
