/*
 * Covers the shop's pick board of twelve face-down cards, the reveal popup, the reset of the free
 * picks and the video rewards. Board writes a saved board to PlayerPrefs before the lobby is
 * entered: each card's index, its prize tier type and its prize kind, with card 11 as the first
 * prize. Top returns the newest popup on the back-key stack. The video tests clear the ad's loaded
 * flag first, so the first tap takes the path where no video is ready.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GoogleMobileAds.Api;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The shop's free picks (with the reveal popup), a pick after a video, and rubies from a video.
    public class PickTests
    {
        // A new game whose board is saved as a restart finds it: card i holds prize entry i (entries
        // 0-5 of the lowest tier, 6-8, 9-10, and 11 the first prize), each of that kind.
        private static cManagerMainScene Board(string kind, string firstKind, string picks = "3")
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("PickCount", picks);
            for (int i = 0; i < 12; i++)
            {
                PlayerPrefs.SetString("PickIndex" + i, i.ToString());
                // "cPickManager+cPick1" is the runtime name of the nested type cPick1; position
                // picks the tier: 0-5 cPick1, 6-8 cPick2, 9-10 cPick3, 11 cPick4, so card 7 gets
                // cPick2.
                PlayerPrefs.SetString("PickKey" + i, "cPickManager+cPick" + (i < 6 ? 1 : i < 9 ? 2 : i < 11 ? 3 : 4));
                // Every card holds the same kind except card 11, which holds firstKind.
                PlayerPrefs.SetString("PickSetting" + i, i < 11 ? kind : firstKind);
            }
            return Enter.Lobby();
        }

        private static GameObject Top() { return cPopupAndBackKey._GetInst()._stackObject.Peek(); }

        [Fact]
        public void APickedCardGrantsItsPrizeCountsAndRevealsIt()
        {
            Board("Gold", "Rudy");
            Assert.True(Play.Tap("Pick"));
            Assert.Equal("무료뽑기(3/3)", Enter.Label("PickCount"));
            // PickButton activates the board; Card0 then grants 300 gold, 1000 + 300 = 1300, also
            // saved under GoldKey, spends one pick and counts achievement 0 once.
            Play.Tap("PickButton");
            Play.Tap("Card0");
            Assert.Equal("1300", Enter.Label("GoldLabel"));
            Assert.Equal("1300", PlayerPrefs.GetString("GoldKey"));
            Assert.Equal("무료뽑기(2/3)", Enter.Label("PickCount"));
            Assert.Equal("2", PlayerPrefs.GetString("PickCount"));
            Assert.Equal(1, cRoot._GetInst()._listAch[0]._Count);
            Assert.Equal(0, cRoot._GetInst()._listAch[1]._Count);

            // After 1.5 seconds the reveal popup shows the item with its "300" gold label and no
            // first-prize check.
            Play.Wait(1.5f);
            cPopupShopEffectGift reveal = Top().GetComponent<cPopupShopEffectGift>();
            Assert.True(reveal._item.activeSelf);
            Assert.Equal("300 골드", reveal._item.transform.GetChild(1).GetComponent<UILabel>().text);
            Assert.False(reveal._FirstGiftCheck.activeSelf);
            // Tapping the result closes the reveal popup.
            Assert.True(Play.Tap("PickResult"));
            Assert.Null(Play.Find("PopupPickEffect(Clone)"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void OnlyAnActivatedClosedCardOpensTheFirstPrizeCountsTwiceAndTheResetTimeDealsANewBoard()
        {
            Board("Rudy", "Kind");
            Play.Tap("Pick");
            // A card tapped before PickButton grants nothing; after activation Card1 grants 10
            // rubies.
            Play.Tap("Card1");
            Assert.Equal("0", Enter.Label("RubyLabel"));
            Play.Tap("PickButton");
            Play.Tap("Card1");
            Assert.Equal("10", Enter.Label("RubyLabel"));

            // Activated again while Card1 still opens, Card2 stays shut; then the open Card1 gives nothing.
            Play.Tap("PickButton");
            Play.Tap("Card2");
            Play.Wait(1f);
            Play.Back();
            Play.Tap("Card1");
            Assert.Equal("10", Enter.Label("RubyLabel"));
            // Card2 never opened, as its PickOpen key stays empty, and only one pick was spent.
            Assert.Equal("", PlayerPrefs.GetString("PickOpen2"));
            Assert.Equal("무료뽑기(2/3)", Enter.Label("PickCount"));

            // The first prize grants a middle-class spore and counts on achievements 0 and 1,
            // bringing achievement 0 to 2.
            Play.Tap("Card11");
            Assert.Equal("1", PlayerPrefs.GetString("KindMiddleClass"));
            Assert.Equal(2, cRoot._GetInst()._listAch[0]._Count);
            Assert.Equal(1, cRoot._GetInst()._listAch[1]._Count);
            Play.Wait(1f);
            Assert.Equal("뽑기 1등 당첨", Enter.Label("PickTitle"));
            Play.Back();

            Play.Tap("Close");
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            // A reset time one minute in the past, in UTC plus nine hours and ko-KR format, makes
            // the next opening reset the board.
            PlayerPrefs.SetString("NowTime", DateTime.UtcNow.AddHours(9).AddMinutes(-1).ToString());
            Play.Tap("Pick");
            // The reset restores three picks, saves them and writes a new reset time later than
            // now.
            Assert.Equal("무료뽑기(3/3)", Enter.Label("PickCount"));
            Assert.Equal("3", PlayerPrefs.GetString("PickCount"));
            Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("NowTime")) > DateTime.UtcNow.AddHours(9));
            foreach (string card in new[] { "Card1", "Card11" })
            {
                // Each opened card is disabled again and its PickOpen key cleared.
                Assert.Equal(cPickManager._ePickState.Disabled, Play.Find(card).GetComponent<cPick>()._estate);
                Assert.Equal("", PlayerPrefs.GetString("PickOpen" + card.Substring(4)));
            }
            // The prizes are dealt anew: the first prize lies under the card that its entry went to.
            string[] dealt = new string[12];
            for (int i = 0; i < 12; i++) dealt[i] = PlayerPrefs.GetString("PickIndex" + i);
            // The new deal must not keep index order; the first prize is the card whose PickIndex
            // became "11".
            Assert.NotEqual(new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" }, dealt);
            cPickManager picks = UnityEngine.Object.FindObjectOfType(typeof(cPickManager)) as cPickManager;
            Assert.Equal("Card" + Array.IndexOf(dealt, "11"), picks._GetFirstPrize().name);

            // The phone's language changes: the reset time saved under the other one still reads.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // Closing and reopening under en-US must not reset again or fail to read the saved
            // time.
            Play.Tap("Close");
            Play.Tap("Pick");
            // The culture is process-wide, so it is restored before later tests run.
            CultureInfo.CurrentCulture = culture;
            Assert.Equal("무료뽑기(3/3)", Enter.Label("PickCount"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void WithNoPicksLeftAWatchedVideoGivesOnePickAndWithNoVideoTheButtonOnlyAsksForOne()
        {
            // With no picks left the label asks for a video; with none loaded, PickButton only
            // gets one loaded and Card0 grants nothing.
            Board("Gold", "Gold", "0");
            RewardBasedVideoAd video = cRoot._GetInst()._GetAbsManager()._GetVideo();
            Play.Tap("Pick");
            Assert.Equal("동영상시청", Enter.Label("PickCount"));
            video.loaded = false;
            Play.Tap("PickButton");
            Play.Tap("Card0");
            Assert.Equal("1000", Enter.Label("GoldLabel"));
            Assert.True(video.IsLoaded());

            // With the video loaded, PickButton grants one pick, shown as 1/3 and saved as "1";
            // Card0 spends it for 300 gold and the label asks for a video again.
            Play.Tap("PickButton");
            Assert.Equal("뽑기(1/3)", Enter.Label("PickCount"));
            Assert.Equal("1", PlayerPrefs.GetString("PickCount"));
            Play.Tap("Card0");
            Assert.Equal("1300", Enter.Label("GoldLabel"));
            Assert.Equal("동영상시청", Enter.Label("PickCount"));
            Assert.Equal("0", PlayerPrefs.GetString("PickCount"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheShopsVideoAddsTenSavedRubiesAndTellsOfThemAndWithNoVideoOnlyAsksForOne()
        {
            Enter.ClearedLobby();
            RewardBasedVideoAd video = cRoot._GetInst()._GetAbsManager()._GetVideo();
            // With no video loaded the first tap opens no popup and only gets a video loaded.
            video.loaded = false;
            Play.Tap("RubyVideo");
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            Assert.True(video.IsLoaded());

            // The second tap adds 10 rubies, saves them under "Rubykey" and opens the ruby reward
            // popup.
            Play.Tap("RubyVideo");
            Assert.Equal("10", Enter.Label("RubyLabel"));
            Assert.Equal("10", PlayerPrefs.GetString("Rubykey"));
            Assert.Equal("PopupRewardRuby(Clone)", Top().name);
            Assert.Empty(Engine.errors);
        }
    }
}
