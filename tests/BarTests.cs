/*
 * Drives the lobby's bar page by tapping named buttons, then checks what each tap leaves behind:
 * PlayerPrefs keys, currency and bar labels, cRoot's current bar and the popup stack. A test
 * builds its lobby through Enter.ClearedLobby, or through Play.Start and then PlayerPrefs values
 * that Enter.Lobby reads, so the prefs must be written before the lobby is entered.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The lobby's Bar page: unlock, equip and upgrade the bars.
    public class BarTests
    {
        /// <summary>
        /// A live view of the popup stack: Peek gives the most recently opened popup, and an empty
        /// stack means every popup has closed.
        /// </summary>
        private static Stack<GameObject> Popups { get { return cPopupAndBackKey._GetInst()._stackObject; } }

        [Fact]
        public void UnlockingABarAsksThenSpendsTheRubiesSavesItOpenAndEquipsIt()
        {
            cManagerMainScene main = Enter.ClearedLobby();
            Play.Tap("Bar");
            // With no rubies yet, tapping the lock shows the go-to-ruby popup instead of the buy
            // popup.
            Assert.True(Play.Tap("SpikyOpen"));
            Assert.Equal("PopupGoRuby(Clone)", Popups.Peek().name);
            Play.Tap("Close");
            Assert.Empty(Popups);

            // _SetRuby adds to the balance, as the final label of 50 shows. 200 opens the buy
            // popup at a price of 150. The -100 leaves 100, so Unlock keeps that popup up. The
            // +100 restores 200, of which the unlock spends 150.
            cRoot._GetInst()._SetRuby(200);
            Assert.True(Play.Tap("SpikyOpen"));
            Assert.Equal("150", Enter.Label("BarBuyPrice"));
            cRoot._GetInst()._SetRuby(-100);
            Play.Tap("Unlock");
            Assert.Equal("PopupBarBuy(Clone)", Popups.Peek().name);
            cRoot._GetInst()._SetRuby(100);
            Play.Tap("Unlock");

            Assert.Empty(Popups);
            // The unlock writes the bar's level key at 0 and saves it as the bar in use.
            Assert.Equal("0", PlayerPrefs.GetString("SpikyKey"));
            Assert.Equal("1", PlayerPrefs.GetString("BarUseKey"));
            Assert.Equal("50", Enter.Label("RubyLabel"));
            Assert.Equal(_eBarNUMBER.Spiky, cRoot._GetInst()._bar._GetNumber());
            Assert.Null(Play.Find("SpikyOpen"));
            Assert.Equal("장착중", Enter.Label("SpikyEquip"));
            Assert.Equal("장착", Enter.Label("NormalEquip"));
            cBarInfo spiky = main._barManager._infoList[(int)_eBarNUMBER.Spiky];
            Assert.True(spiky._UpGreadFalse.activeSelf && !spiky._UpGreadTrue.activeSelf);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheEquipButtonOfAnOpenBarSavesItAsTheBarThatStagePlayBuilds()
        {
            // Bat is open at level 2, while Sword has no key and so stays locked, which is why its
            // equip tap fails.
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("BatKey", "2");
            Enter.Lobby();
            Play.Tap("Bar");
            Assert.False(Play.Tap("SwordEquip"));
            Assert.True(Play.Tap("BatEquip"));
            Assert.Equal("5", PlayerPrefs.GetString("BarUseKey"));
            Assert.Equal("장착중", Enter.Label("BatEquip"));
            Assert.Equal("장착", Enter.Label("NormalEquip"));

            // Entering the lobby again reads BarUseKey back, so the bar built is Bat, with 10
            // damage for its level 2.
            Enter.Lobby();
            Assert.Equal(_eBarNUMBER.Bat, cRoot._GetInst()._bar._GetNumber());
            Assert.Equal(10, cRoot._GetInst()._bar._GetUpgread()._GetDamager());
            Assert.Equal("장착중", Enter.Label("BatEquip"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void AnUpgradePaysGoldOrForceForMoreDamageButNotPastTheTopNorOnALockedBar()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // Spiky starts at its top level, and Lightning is open at 0 with no force to pay for
            // an upgrade.
            PlayerPrefs.SetString("SpikyKey", "4");
            PlayerPrefs.SetString("LightningKey", "0");
            Enter.Lobby();
            Play.Tap("Bar");

            Play.Tap("ElectricityUpgrade");
            Assert.Equal("PopupGoRuby(Clone)", Popups.Peek().name);
            Assert.Equal("0", PlayerPrefs.GetString("LightningKey"));
            Play.Tap("Close");
            cRoot._GetInst()._SetForce(500);

            Play.Tap("NormalUpgrade");
            Assert.Equal("PopupGoGold(Clone)", Popups.Peek().name);
            Play.Tap("Close");
            // 9000 gold pays the 4000 upgrade to level 1, which leaves the 5000 shown, raises
            // Normal's damage to 15 and sets the next price to 10000.
            cRoot._GetInst()._SetCoin(9000);
            Play.Tap("NormalUpgrade");
            Assert.Equal("1", PlayerPrefs.GetString("NormalKey"));
            Assert.Equal("5000", Enter.Label("GoldLabel"));
            Assert.Equal(15, cRoot._GetInst()._bar._GetUpgread()._GetDamager());
            Assert.Equal("15", Enter.Label("NormalDamage"));
            Assert.Equal("10000", Enter.Label("NormalUpgradePrice"));

            // Neither tap spends anything: Spiky is at its top and Sword is locked, so the 500
            // force is untouched and no popup opens.
            Play.Tap("SpikyUpgrade");
            Play.Tap("SwordUpgrade");
            Assert.Equal("4", PlayerPrefs.GetString("SpikyKey"));
            Assert.Equal("MAX", Enter.Label("SpikyUpgradePrice"));
            Assert.Equal("", PlayerPrefs.GetString("SwordKey"));
            Assert.Equal("500", Enter.Label("ForceLabel"));
            Assert.Empty(Popups);
            Assert.Empty(Engine.errors);
        }
    }
}
