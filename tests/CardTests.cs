/*
 * Drives the lobby's mushroom-card page through taps on a fresh save, then checks saved
 * PlayerPrefs, labels and the popup stack after each step. Each test builds its save with Save,
 * enters the page with Cards, and taps objects by name through Play. Results are read back from
 * the BattleDeck_n, LevelKeyHead, GaugeKeyHead, GoldKey and Forcekey prefs. Info opens Head's
 * popup with a chosen saved level and piece count. Every test ends by asserting that the engine
 * logged no errors.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The mushroom page: the card overlay, the battle deck, the deck slots, level-up and evolution.
    public class CardTests
    {
        // A new save past 1_1 with this gold that owns these cards besides Head.
        private static void Save(int gold, params string[] owned)
        {
            // Starts the game with no save path before any pref is written, so the writes below
            // shape this save.
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // _SetCoin takes a change, not a total, so adding gold minus the current _totalCoin
            // lands the balance on gold: with 1000 held, Save(2500) adds 1500.
            cRoot._GetInst()._SetCoin(gold - cRoot._GetInst()._totalCoin);
            // A zero piece count under GaugeKey plus the card name is how these tests make a card
            // owned.
            foreach (string card in owned) PlayerPrefs.SetString("GaugeKey" + card, "0");
        }

        // The lobby on that save, at the mushroom page.
        private static cManagerMainScene Cards()
        {
            cManagerMainScene main = Enter.Lobby();
            // Asserting the tap's result stops the test here if the tab could not be tapped.
            Assert.True(Play.Tap("MushRoom"));
            return main;
        }

        /// <summary>
        /// Counts every scene object with exactly this name, clones included, which is how the
        /// tests check that only one overlay exists.
        /// </summary>
        private static int Count(string name)
        {
            int n = 0;
            foreach (GameObject go in Engine.Objects()) if (go.name == name) n++;
            return n;
        }

        /// <summary>
        /// Newest popup on the back-key manager's stack. Stack.Peek throws on an empty stack, so
        /// tests that expect no popup assert Empty instead.
        /// </summary>
        private static string Top() { return cPopupAndBackKey._GetInst()._stackObject.Peek().name; }

        [Fact]
        public void ATappedCardShowsOneOverlayToPutItInOrTakeItOutAndItsInfo()
        {
            // Pipe is owned but outside the deck, so its overlay offers putting it in; Head sits
            // in slot 0 on a new save, so its overlay offers taking it out.
            Save(1000, "Pipe");
            cManagerMainScene main = Cards();
            Assert.True(Play.Tap("Pipe"));
            // _oldClickCallObject is the overlay for the last tapped card; it is fetched again
            // after the next tap because that tap replaces it.
            cClickObject overlay = main._mushroomWindow._oldClickCallObject.GetComponent<cClickObject>();
            Assert.True(overlay._LabelIn.gameObject.activeSelf && !overlay._LabelOut.gameObject.activeSelf);

            Assert.True(Play.Tap("Head"));
            // Tapping another card replaces the overlay rather than adding a second one.
            Assert.Equal(1, Count("ClickObject(Clone)"));
            overlay = main._mushroomWindow._oldClickCallObject.GetComponent<cClickObject>();
            Assert.True(overlay._LabelOut.gameObject.activeSelf && !overlay._LabelIn.gameObject.activeSelf);

            // Info removes the overlay and pushes the card's popup.
            Assert.True(Play.Tap("Info"));
            Assert.Equal(0, Count("ClickObject(Clone)"));
            Assert.Equal("PopupMushRoom(Clone)", Top());
            // A new save's Head has saved level 0, which the popup shows as level 1.
            Assert.Equal("솔방울 버섯 레벨 1", Enter.Label("InfoName"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ACardGoesToAFreeSlotOrIsHeldToSwapAndLeavesTheDeckUnlessItIsTheLast()
        {
            Save(1000, "Pipe", "Wind", "Spin", "Sticky");
            cManagerMainScene main = Cards();
            // Each slot saves its card's number; Pipe, Wind and Spin land in slots 1 to 3 as 1, 2
            // and 3, and Head keeps 0.
            foreach (string card in new[] { "Pipe", "Wind", "Spin" })
            {
                Assert.True(Play.Tap(card));
                Assert.True(Play.Tap("Use"));
            }
            Assert.Equal(new[] { "0", "1", "2", "3" }, Deck());

            // Every bought slot is full: Sticky is held until a deck card is tapped.
            Assert.True(Play.Tap("Sticky"));
            Assert.True(Play.Tap("Use"));
            // Nothing is written yet: slot 3 still holds Spin's 3 while Sticky waits to be swapped
            // in.
            Assert.Equal("3", PlayerPrefs.GetString("BattleDeck_3"));
            Assert.True(Play.Tap("Wind"));
            // Gives the swap 0.3 seconds before checking where the cards ended up.
            Play.Wait(0.3f);
            // Sticky, number 4, takes Wind's slot 2. Wind moves back under _infomanager and shows
            // the waiting label.
            Assert.Equal(new[] { "0", "1", "4", "3" }, Deck());
            Assert.Same(main._mushroomWindow._infomanager.transform, Play.Find("Wind").transform.parent);
            Assert.Equal("대기중", Play.Find("Wind").GetComponent<cMushRoom>()._LabelState.text);
            Assert.Same(Play.Find("Deck2").transform, Play.Find("Sticky").transform.parent);

            // Sticky, Pipe and Spin leave and their slots read empty. Head is the last card in the
            // deck, so its Use leaves it in slot 0 and the deck never becomes empty.
            foreach (string card in new[] { "Sticky", "Pipe", "Spin", "Head" })
            {
                Assert.True(Play.Tap(card));
                Assert.True(Play.Tap("Use"));
            }
            Assert.Equal(new[] { "0", "", "", "" }, Deck());
            Assert.Same(Play.Find("Deck0").transform, Play.Find("Head").transform.parent);
            Assert.Empty(Engine.errors);
        }

        private static string[] Deck()
        {
            string[] deck = new string[4];
            // PlayerPrefs.GetString returns an empty string for an unset key, so an empty slot
            // reads "".
            for (int i = 0; i < 4; i++) deck[i] = PlayerPrefs.GetString("BattleDeck_" + i);
            return deck;
        }

        [Fact]
        public void ASlotIsBoughtForItsGoldOrOpensNotEnoughGoldAndIgnoresTapsWhileACardIsHeld()
        {
            // Six owned cards: three are placed in slots 1 to 3 directly, leaving Sticky, Bomb and
            // Fan to use after slot 4 is bought.
            Save(5000, "Pipe", "Wind", "Spin", "Sticky", "Bomb", "Fan");
            for (int i = 1; i < 4; i++) PlayerPrefs.SetString("BattleDeck_" + i, i.ToString());
            cManagerMainScene main = Cards();

            // Even at 5000 gold, slot 5's button opens the not-enough-gold popup.
            Assert.True(Play.Tap("Deck5/ButtonBuy(Clone)"));
            Assert.Equal("PopupGoGold(Clone)", Top());
            Assert.True(Play.Tap("Close"));

            Assert.True(Play.Tap("Deck4/ButtonBuy(Clone)"));
            Assert.Equal("PopupBattleDeckBuy(Clone)", Top());
            // Slot 4 costs 3000, so 5000 less 3000 leaves the 2000 that GoldKey saves below.
            Assert.Equal("3000", Enter.Label("SlotPrice"));
            Assert.True(Play.Tap("SlotBuy"));
            // Buying closes the buy popup and leaves the stack empty.
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            Assert.Null(Play.Find("Deck4/ButtonBuy(Clone)"));
            Assert.Equal("true", PlayerPrefs.GetString("BattleDeckBuy4"));
            Assert.Equal("2000", PlayerPrefs.GetString("GoldKey"));

            // Slot 4 takes Sticky; Bomb is held, and a slot's buy button takes no tap until it drops.
            cRoot._GetInst()._SetCoin(10000);
            Assert.True(Play.Tap("Sticky"));
            Assert.True(Play.Tap("Use"));
            Assert.Equal("4", PlayerPrefs.GetString("BattleDeck_4"));
            Assert.True(Play.Tap("Bomb"));
            Assert.True(Play.Tap("Use"));
            // With Bomb held, the buy tap pushes no popup.
            Assert.True(Play.Tap("Deck5/ButtonBuy(Clone)"));
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            // Tapping Fan, a card outside the deck, drops the held Bomb and clears
            // _choosetransform, so slot 5's button answers again.
            Assert.True(Play.Tap("Fan"));
            Assert.Null(main._mushroomWindow._choosetransform);
            Assert.True(Play.Tap("Deck5/ButtonBuy(Clone)"));
            Assert.Equal("PopupBattleDeckBuy(Clone)", Top());
            Assert.Empty(Engine.errors);
        }

        // Head's info popup, with the card's saved level and pieces.
        private static cPopupMushRoom Info(int level, int pieces)
        {
            // The saved level is zero-based (0 shows as level 1). It is written after the lobby
            // loads, before the popup opens.
            PlayerPrefs.SetString("LevelKeyHead", level.ToString());
            PlayerPrefs.SetString("GaugeKeyHead", pieces.ToString());
            Assert.True(Play.Tap("Head"));
            Assert.True(Play.Tap("Info"));
            return cManagerMainScene._GetInst()._mushroomWindow._popupMushroominfo;
        }

        [Fact]
        public void LevelUpShowsTheValuesNowAndNextAndSpendsTheGoldAndPiecesOrOpensNotEnoughGold()
        {
            // 2500 gold covers one level-up costing 2000 but not a second one.
            Save(2500);
            Cards();
            cPopupMushRoom popup = Info(0, 10);
            string[] shown = { "InfoName", "InfoValue", "InfoNextValue", "InfoValueAdd", "InfoInstall", "InfoNextInstall", "InfoCost" };
            // Level 1 shows value 15 now and 16 next, install 6 in both cases, and a cost of 2000.
            Assert.Equal(new[] { "솔방울 버섯 레벨 1", "15", "16", "(+1)", "6", "6", "2000" }, System.Array.ConvertAll(shown, Enter.Label));
            Assert.True(popup._Button_True.activeSelf);

            Assert.True(Play.Tap("LevelUp"));
            // Level-up saves level 1, takes gold from 2500 to 500 and pieces from 10 to 0.
            Assert.Equal(new[] { "1", "500", "0" }, new[] { PlayerPrefs.GetString("LevelKeyHead"), PlayerPrefs.GetString("GoldKey"), PlayerPrefs.GetString("GaugeKeyHead") });
            Assert.Equal("솔방울 버섯 레벨 2", Enter.Label("InfoName"));
            Assert.Equal("레벨 2", Play.Find("Head").GetComponent<cMushRoom>()._LabelLevel.text);
            // The upgrade effect plays, and with no pieces left the popup switches to its false
            // button.
            Assert.True(popup._upgreadEffect.activeSelf && popup._Button_False.activeSelf);

            // With only 500 gold, a second tap opens the not-enough-gold popup and the level stays
            // 1.
            Assert.True(Play.Tap("LevelUp"));
            Assert.Equal("PopupGoGold(Clone)", Top());
            Assert.Equal("1", PlayerPrefs.GetString("LevelKeyHead"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ShortOfPiecesOrAtLevel9ALevelUpIsRefusedWithNoPopupAndLevel9CountsAchievement9()
        {
            Save(60000);
            Cards();
            // 24 pieces are too few to leave saved level 1. The tap opens nothing, and level and
            // gold stay the same.
            Info(1, 24);
            Assert.True(Play.Tap("LevelUp"));
            Assert.Equal("PopupMushRoom(Clone)", Top());
            Assert.Equal(new[] { "1", "60000" }, new[] { PlayerPrefs.GetString("LevelKeyHead"), PlayerPrefs.GetString("GoldKey") });
            Assert.True(Play.Tap("InfoClose"));

            // Sets the achievement count to 2 so the test can check that reaching the top level
            // adds one.
            cRoot._GetInst()._listAch[9]._Count = 2;
            Info(7, 1000);
            Assert.True(Play.Tap("LevelUp"));
            Assert.Equal(3, cRoot._GetInst()._listAch[9]._Count);
            // Going from saved level 7 to 8 costs 50000, taking 60000 down to 10000, and the
            // pieces end at 0.
            Assert.Equal(new[] { "8", "10000", "0" }, new[] { PlayerPrefs.GetString("LevelKeyHead"), PlayerPrefs.GetString("GoldKey"), PlayerPrefs.GetString("GaugeKeyHead") });
            // Saved level 8 is the top, so the cost reads MAX and a further tap changes nothing.
            Assert.Equal("MAX", Enter.Label("InfoCost"));
            Assert.True(Play.Tap("LevelUp"));
            Assert.Equal("PopupMushRoom(Clone)", Top());
            Assert.Equal("8", PlayerPrefs.GetString("LevelKeyHead"));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void EvolutionSpendsForceAndPiecesChangesTheLookAndShowsItsPopupOrOpensNotEnough()
        {
            Save(1000);
            cRoot._GetInst()._SetForce(40);
            Cards();
            // From saved level 2 the next step is an evolution, priced at 50 and paid in Force
            // rather than gold.
            Info(2, 50);
            Assert.Equal("50", Enter.Label("InfoCost"));
            Assert.Equal("Force", Play.Find("InfoCostIcon").GetComponent<UISprite>().spriteName);
            Assert.True(Play.Tap("LevelUp"));
            // 40 Force is short of 50, so the not-enough popup opens.
            Assert.Equal("PopupGoRuby(Clone)", Top());
            Assert.True(Play.Tap("Close"));

            // _SetForce adds like _SetCoin: 40 plus 10 is exactly the 50 needed, so Forcekey ends
            // at 0.
            cRoot._GetInst()._SetForce(10);
            Assert.True(Play.Tap("LevelUp"));
            // Evolution saves level 3 and uses up the 50 pieces, but leaves gold at 1000.
            Assert.Equal(new[] { "3", "0", "0", "1000" }, new[] { PlayerPrefs.GetString("LevelKeyHead"), PlayerPrefs.GetString("Forcekey"), PlayerPrefs.GetString("GaugeKeyHead"), PlayerPrefs.GetString("GoldKey") });
            // The card's image changes to the evolved sprite.
            Assert.Equal("1-2", Play.Find("Head").GetComponent<cMushRoom>()._Spritemushimage.spriteName);
            // Evolving also adds one to achievement 9, which starts at 0 on a new save.
            Assert.Equal(1, cRoot._GetInst()._listAch[9]._Count);
            Assert.Equal("PopupEvolution(Clone)", Top());
            // After two seconds the popup's border is showing.
            Play.Wait(2f);
            Assert.True(Play.Find("EvolutionBorder").activeSelf);

            // The first tap only ends the effect; a tap a second later closes the popup.
            Assert.True(Play.Tap("Evolution"));
            Assert.Equal("PopupEvolution(Clone)", Top());
            Play.Wait(1f);
            Assert.True(Play.Tap("Evolution"));
            Assert.Equal("PopupMushRoom(Clone)", Top());
            Assert.Empty(Engine.errors);
        }
    }
}
