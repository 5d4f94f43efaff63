/*
 * Tests that drive the lobby shop through the Host harness. Enter places a lobby, Play taps named
 * objects and waits, and the assertions read cRoot's totals, the string values saved in
 * PlayerPrefs and the popup stack held by cPopupAndBackKey. Each test follows one purchase path:
 * with enough currency the price is deducted and the goods credited, and with too little a go-to
 * popup is pushed while the totals stay as they were. Each test ends by checking that
 * Engine.errors stayed empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    // The lobby's shop: gold for rubies, the daily offers, spores, the life upgrade and in-app purchases.
    public class ShopTests
    {
        /// <summary>
        /// Returns the live stack of open popups, so an empty stack means every popup has closed.
        /// </summary>
        private static Stack<GameObject> Popups() { return cPopupAndBackKey._GetInst()._stackObject; }

        /// <summary>
        /// Peeks at the most recently pushed popup, so it throws if no popup is open.
        /// </summary>
        private static string Top() { return Popups().Peek().name; }

        [Fact]
        public void RubiesBuyGoldAfterTheConfirmAndTooFewOpenTheNotEnoughRubiesPopup()
        {
            Enter.ClearedLobby();
            // Ruby starts at 0 here, so this leaves 100. Gold1000 costs 50, so the save later
            // shows 100 - 50 = 50 rubies and 1000 + 1000 = 2000 gold.
            cRoot._GetInst()._SetRuby(100);
            Play.Tap("Shop");
            Assert.True(Play.Tap("Gold1000"));
            // Checks both price markers, so the offer must show its affordable state and not the
            // short one.
            Assert.True(Play.Find("PriceEnough") != null && Play.Find("PriceShort") == null);
            Play.Tap("Buy");
            // The confirm popup closes itself after a successful buy.
            Assert.Empty(Popups());
            Assert.Equal("2000", PlayerPrefs.GetString("GoldKey"));
            Assert.Equal("50", PlayerPrefs.GetString("Rubykey"));
            Assert.Equal("2000", Enter.Label("GoldLabel"));

            // Only 50 rubies remain, so this offer shows its short marker.
            Play.Tap("Gold10000");
            Assert.NotNull(Play.Find("PriceShort"));
            Play.Tap("Buy");
            // A short buy pushes exactly one popup and leaves both totals unchanged.
            Assert.Equal("PopupGoRuby(Clone)", Top());
            Assert.Single(Popups());
            Assert.Equal(50, cRoot._GetInst()._totalRuby);
            Assert.Equal(2000f, cRoot._GetInst()._totalCoin);
            // The back key pops the popup off the stack and also removes it from the scene.
            Play.Back();
            Assert.Empty(Popups());
            Assert.Null(Play.Find("PopupGoRuby(Clone)"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ADailyOfferAddsItsPiecesAndSellsOutAndTheOffersChangeOnThePaidResetOrAfterTheSavedTime()
        {
            Play.Start(null);
            // These saved values are written before the lobby loads, so the offers read two fixed
            // mushrooms instead of rolling new ones.
            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("DailySpecials0", ((int)_eMushRoomNUMBER.Head).ToString());
            PlayerPrefs.SetString("DailySpecials1", ((int)_eMushRoomNUMBER.HeadCoin).ToString());
            // 250 rubies: Head at 200 leaves 50, which is too few for the second offer. The paid
            // reset then spends exactly those 50, so a second reset is short.
            cRoot._GetInst()._SetRuby(250);
            cShopDailyRoom head = Enter.Lobby()._shopManager._listdailyroom[0];
            Assert.Equal("솔방울 버섯", head._labelTitleName.text);
            // The count label shows the offer's price, 200.
            Assert.Equal("200", head._labelCount.text);

            Assert.True(Play.Tap("Daily0"));
            Assert.Equal("솔방울 버섯", Play.Find("BuyName").GetComponent<UILabel>().text);
            Play.Tap("Buy");
            // Buying the offer adds 100 pieces to the Head gauge and sets the offer's sold-out
            // flag.
            Assert.Equal("100", PlayerPrefs.GetString("GaugeKeyHead"));
            Assert.Equal("50", PlayerPrefs.GetString("Rubykey"));
            Assert.Equal("true", PlayerPrefs.GetString("DailySpecials0Buy"));
            Assert.True(head._soldoutimage.activeSelf);
            // A sold-out offer no longer takes taps.
            Assert.False(Play.Tap("Daily0"));
            Play.Tap("Daily1");
            Assert.Equal("PopupGoRuby(Clone)", Top());
            Play.Back();

            // The paid reset clears the sold-out flag and image without reloading the lobby.
            Play.Tap("DailyReset");
            Assert.Equal(0, cRoot._GetInst()._totalRuby);
            Assert.Equal(string.Empty, PlayerPrefs.GetString("DailySpecials0Buy"));
            Assert.False(head._soldoutimage.activeSelf);
            Play.Tap("DailyReset");
            Assert.Equal("PopupGoRuby(Clone)", Top());

            // The saved roll-over time has passed: the next lobby rolls new offers and a new time.
            PlayerPrefs.SetString("DailySpecials0Buy", "true");
            // The test expects a saved time 8 hours past UtcNow to count as passed. It also
            // expects the freshly rolled time to lie beyond UtcNow plus 33 hours.
            PlayerPrefs.SetString("Daily48Time", DateTime.UtcNow.AddHours(8).ToString());
            head = Enter.Lobby()._shopManager._listdailyroom[0];
            Assert.False(head._soldoutimage.activeSelf);
            Assert.Equal(string.Empty, PlayerPrefs.GetString("DailySpecials0Buy"));
            // DateTime.Parse reads the string under the current culture, the same culture that
            // wrote it.
            Assert.True(DateTime.Parse(PlayerPrefs.GetString("Daily48Time")) > DateTime.UtcNow.AddHours(9 + 24));

            // The phone's language changes between two starts: the saved times still read.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Clearing both time keys forces fresh times to be written under ko-KR. The next start
            // then reads them under en-US.
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            PlayerPrefs.SetString("Daily48Time", string.Empty);
            PlayerPrefs.SetString("NowTime", string.Empty);
            Enter.Lobby();
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Enter.Lobby();
            // Gives the countdown label a second to refresh.
            Play.Wait(1f);
            // The culture is restored before asserting, so a failed assert cannot leave en-US in
            // place for later tests.
            CultureInfo.CurrentCulture = culture;
            // Expects a remaining time of 30 to 59 hours.
            Assert.Matches("^판매시간 : [3-5][0-9]시", Enter.Label("DailyTime"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void GoldBuysASporeForTheFarmAndTooLittleOpensTheNotEnoughPopup()
        {
            // The returned scene manager gives access to the farm's spore counters.
            cManagerMainScene main = Enter.ClearedLobby();
            Play.Tap("Shop");
            Play.Tap("BuyLowSpore");
            Assert.Equal("PopupBuyKind(Clone)", Top());
            Play.Tap("Buy");
            // Starting gold is 1000 and the low spore takes all of it. That leaves nothing for the
            // middle spore that follows.
            Assert.Equal(0f, cRoot._GetInst()._totalCoin);
            Assert.Equal("1", PlayerPrefs.GetString("KindLowClass"));
            // The farm's count label updates in the same lobby, without a reload.
            Assert.Equal("1", main._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._labelcount.text);

            Play.Tap("BuyMiddleSpore");
            Play.Tap("Buy");
            Assert.Equal("PopupGoRuby(Clone)", Top());
            // The middle spore count stays at its seeded "0".
            Assert.Equal("0", PlayerPrefs.GetString("KindMiddleClass"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ALifeLevelCostsItsGoldAndRaisesTheStartingLifeUpToTheTopLevel()
        {
            Enter.ClearedLobby();
            Play.Tap("Shop");
            // With 1000 gold the upgrade button is in its short state and offers the gold popup.
            Play.Tap("LifeUpgradeFalse");
            Assert.Equal("PopupGoGold(Clone)", Top());
            Play.Tap("Close");

            // This adds 1000 to the starting 1000, and the upgrade spends all 2000.
            cRoot._GetInst()._SetCoin(1000);
            Assert.True(Play.Tap("LifeUpgradeTrue"));
            Assert.Equal("PopupLifeUpgrade(Clone)", Top());
            Assert.Equal("(+20)", Enter.Label("UpgradeAdd"));
            Play.Tap("Upgrade");
            Assert.Empty(Popups());
            Assert.Equal(0f, cRoot._GetInst()._totalCoin);
            Assert.Equal("1", PlayerPrefs.GetString("LifeKey"));
            // LifeKey "1" is shown as level 2 and gives life 70.
            Assert.Equal(70, cRoot._GetInst()._GetLife());
            Assert.Equal("생명력 LV.2", Enter.Label("LifeLevel"));

            // LifeKey 10 is the top level. Even with 100000 added gold, the button stays in its
            // false state, opens no popup and charges nothing.
            PlayerPrefs.SetString("LifeKey", "10");
            Enter.Lobby();
            cRoot._GetInst()._SetCoin(100000);
            Play.Tap("LifeUpgradeFalse");
            Assert.Empty(Popups());
            Assert.Equal(250, cRoot._GetInst()._GetLife());
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void AnUnpaidPurchaseFailsAndChangesNothingAPaidOneDeliversOnceAndABoughtPackIsNotOfferedAgain()
        {
            Enter.ClearedLobby();
            Play.Tap("Shop");
            // Purchases are unpaid by default, so each tap pushes its own fail popup and both stay
            // stacked.
            Play.Tap("Ruby100");
            Play.Tap("pack10000Buy");
            Assert.Equal(new[] { "PopupFail(Clone)", "PopupFail(Clone)" }, Popups().ToArray().Select(p => p.name));
            Assert.Equal(0, cRoot._GetInst()._totalRuby);
            // Gold is still the starting 1000, and the pack key stays empty.
            Assert.Equal(1000f, cRoot._GetInst()._totalCoin);
            Assert.Equal(string.Empty, PlayerPrefs.GetString("pack10000"));
            Play.Back();
            Play.Back();

            // This harness flag makes later store purchases succeed.
            UnityPurchasing.paid = true;
            Play.Tap("Ruby525");
            Assert.Equal("PopupComplete(Clone)", Top());
            Assert.Equal("525", PlayerPrefs.GetString("Rubykey"));
            Play.Back();
            Play.Tap("pack10000Buy");
            Assert.Equal("PopupComplete(Clone)", Top());
            // The pack adds 1000 rubies, 10000 gold, one special spore and 5 coupons: 525 + 1000 =
            // 1525 and 1000 + 10000 = 11000.
            Assert.Equal(1525, cRoot._GetInst()._totalRuby);
            Assert.Equal(11000f, cRoot._GetInst()._totalCoin);
            Assert.Equal("1", PlayerPrefs.GetString("KindSpecial"));
            Assert.Equal("5", PlayerPrefs.GetString("CouponKey"));
            Play.Back();

            // Once bought, the buy button is no longer tappable. The bought button opens nothing
            // and delivers nothing again.
            Assert.False(Play.Tap("pack10000Buy"));
            Play.Tap("pack10000Bought");
            Assert.Empty(Popups());
            Assert.Equal(1525, cRoot._GetInst()._totalRuby);
            // After re-entering, the lobby shows the one-per-account label as used and has no buy
            // button.
            Enter.Lobby();
            Assert.Contains("계정당 1회 한정 판매 (1/1)", Play.Labels());
            Assert.Null(Play.Find("pack10000Buy"));
            Assert.Empty(Engine.errors);
        }
    }
}
