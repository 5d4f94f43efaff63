/*
 * Tests the lobby's Job tab, where cards from the mushroom deck fill the rooms of job Part1, and
 * the Barteria tab. JobLobby writes a cleared 1_1, an unlocked Part1 and four owned cards to
 * PlayerPrefs before entering the lobby, then opens the Job tab. Fill taps a room and then a card
 * for each name given, so rooms fill in order from Part1Room0. Card state is read back from the
 * mushroom window's card list, indexed by the card enum, and job timing from the end time saved
 * under "JobPart1_Time".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The lobby's Job page (part-time jobs) and Barteria page (the institute).
    public class JobTests
    {
        /// <summary>
        /// The back-key manager's popup stack; its top is the newest popup, and it must be empty
        /// after each choice.
        /// </summary>
        private static Stack<GameObject> Popups { get { return cPopupAndBackKey._GetInst()._stackObject; } }

        // A lobby on the Job tab where Part1 is unlocked and Pipe, Wind, Spin and Sticky are owned
        // besides Head, which is in the battle deck.
        private static cManagerMainScene JobLobby()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("JobPart1Open", "True");
            // A "GaugeKey" entry of "0" for each of the four cards makes them owned before the
            // lobby is built.
            foreach (string card in new[] { "Pipe", "Wind", "Spin", "Sticky" }) PlayerPrefs.SetString("GaugeKey" + card, "0");
            cManagerMainScene main = Enter.Lobby();
            Play.Tap("Job");
            return main;
        }

        private static void Fill(params string[] cards)
        {
            // Room r receives cards[r], so Fill("Pipe", "Wind", "Spin") fills rooms 0, 1 and 2.
            for (int r = 0; r < cards.Length; r++)
            {
                Assert.True(Play.Tap("Part1Room" + r));
                Assert.True(Play.Tap("Job" + cards[r]));
            }
        }

        private static cMushRoom Card(cManagerMainScene main, _eMushRoomNUMBER number)
        {
            // The enum value is cast to int to index the card list.
            return main._mushroomWindow._infomanager._Cardlist[(int)number];
        }

        [Fact]
        public void ARoomTakesACardFromTheDeckAndTheJobsOwnMushroomRaisesThePay()
        {
            cManagerMainScene main = JobLobby();
            Assert.True(Play.Tap("Part1Room0"));
            Assert.Equal("PopupJobCardDeck(Clone)", Popups.Peek().name);
            // The deck popup leaves out Head, which sits in the battle deck, and Bomb, which is
            // not owned.
            Assert.Null(Play.Find("JobHead"));
            Assert.Null(Play.Find("JobBomb"));
            // The job's own mushroom is marked: the mark sits under JobPipe.
            Assert.Equal("JobPipe", Play.Find("JobMushRoomMark").transform.parent.name);
            Assert.True(Play.Tap("JobWind"));
            Assert.Empty(Popups);
            // The chosen card moves under the room, while its deck card turns JobWaiting and is
            // hidden.
            Assert.Equal("Part1Room0", Play.Find("JobWind").transform.parent.name);
            Assert.Equal(_MushRoomBelong.JobWaiting, Card(main, _eMushRoomNUMBER.Wind)._belong);
            Assert.False(Card(main, _eMushRoomNUMBER.Wind).gameObject.activeSelf);
            Assert.Equal("시간당 200 골드획득", Enter.Label("Part1Pay"));

            Play.Tap("Part1Room1");
            Play.Tap("JobPipe");
            // Adding Pipe, the marked mushroom, raises the shown pay from 200 to 400 gold per
            // hour.
            Assert.Equal("시간당 400 골드획득", Enter.Label("Part1Pay"));
            // Start appears only once all three rooms hold a card.
            Assert.Null(Play.Find("Part1Start"));
            Play.Tap("Part1Room2");
            Play.Tap("JobSpin");
            Assert.NotNull(Play.Find("Part1Start"));
            Assert.Null(Play.Find("Part1Idle"));

            // Tapping a filled room empties it: Pipe goes back to the deck, visible and labelled
            // as waiting, the pay drops to 200 and Start disappears.
            Play.Tap("Part1Room1");
            Assert.Equal("시간당 200 골드획득", Enter.Label("Part1Pay"));
            Assert.Null(Play.Find("Part1Start"));
            Assert.Equal(_MushRoomBelong.CardDeck, Card(main, _eMushRoomNUMBER.Pipe)._belong);
            Assert.True(Card(main, _eMushRoomNUMBER.Pipe).gameObject.activeSelf);
            Assert.Equal("대기중", Card(main, _eMushRoomNUMBER.Pipe)._LabelState.text);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void AStartedJobCountsDownStopsOnAskingAndOnceDuePaysAndFreesTheRooms()
        {
            cManagerMainScene main = JobLobby();
            // Part2 still shows its closed cover while Part1 shows none.
            Assert.True(Play.Find("Part2Closed").activeSelf);
            Assert.Null(Play.Find("Part1Closed"));
            Fill("Pipe", "Wind", "Spin");
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The end time is saved under ko-KR formatting here.
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            Play.Tap("Part1Start");
            DateTime end = Convert.ToDateTime(PlayerPrefs.GetString("JobPart1_Time"));
            // The job lasts six hours, so the saved end time lies between 5.99 and 6.0 hours from
            // now.
            Assert.InRange((end - DateTime.Now).TotalHours, 5.99, 6.0);
            Assert.Equal("1", PlayerPrefs.GetString("Part1JobRoom0"));
            Play.Wait(2f);
            // After two seconds the remaining time label reads 5 h 59 m 5x s.
            Assert.StartsWith("5시59분5", Enter.Label("Part1Time"));

            // The phone's language changes before the next lobby: the saved end time still reads.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // The lobby built under en-US must still read the end time saved under ko-KR.
            main = Enter.Lobby();
            Play.Tap("Job");
            Play.Wait(1f);
            // The culture is process-wide state, so it is restored before the label check and
            // before other tests run.
            CultureInfo.CurrentCulture = culture;
            Assert.StartsWith("5시59분5", Enter.Label("Part1Time"));

            // KeepJob closes the question and keeps the end time; StopJob below clears it, resets
            // the label to six hours, returns the cards to the deck and the pay to 200.
            Play.Tap("Part1Stop");
            Play.Tap("KeepJob");
            Assert.Empty(Popups);
            Assert.NotEqual("", PlayerPrefs.GetString("JobPart1_Time"));
            Play.Tap("Part1Stop");
            Play.Tap("StopJob");
            Assert.Empty(Popups);
            Assert.Equal("", PlayerPrefs.GetString("JobPart1_Time"));
            Assert.Equal("6시간", Enter.Label("Part1Time"));
            Assert.Equal(_MushRoomBelong.CardDeck, Card(main, _eMushRoomNUMBER.Pipe)._belong);
            Assert.Equal("시간당 200 골드획득", Enter.Label("Part1Pay"));

            Fill("Pipe", "Wind", "Spin");
            Play.Tap("Part1Start");
            // Rewriting the end time to five seconds ago makes the job due when the lobby is
            // entered again.
            PlayerPrefs.SetString("JobPart1_Time", DateTime.Now.AddSeconds(-5).ToString());
            main = Enter.Lobby();
            // A due job puts an exclamation mark on the Job tab.
            Assert.True(main._IsExclamation(_eScenePlace.Job));
            Assert.True(Play.Tap("Part1Completion"));
            // The job pays 400 per hour for 6 hours, 2400, which added to the starting 1000 gold
            // gives 3400.
            Assert.Equal("2400", Enter.Label("JobGold"));
            Assert.Equal("3400", Enter.Label("GoldLabel"));
            // Completion also adds 2 or 3 force.
            Assert.InRange(cRoot._GetInst()._totalForce, 2, 3);
            int spores = 0;
            // Sums every Kind entry, so exactly one spore of any kind was granted.
            foreach (string kind in Enum.GetNames(typeof(cKind._eKindNumber))) spores += int.Parse(PlayerPrefs.GetString("Kind" + kind));
            Assert.Equal(1, spores);
            // Completion also counts one on the achievement saved as "Ach_iCount", clears the end
            // time and removes the completion button.
            Assert.Equal("1", PlayerPrefs.GetString("Ach_iCount"));
            Assert.Equal("", PlayerPrefs.GetString("JobPart1_Time"));
            Assert.Null(Play.Find("Part1Completion"));
            Play.Tap("JobPayOk");
            Assert.Null(Play.Find("PopupJobCompletion(Clone)"));

            // After payment the cards stay JobWaiting in their rooms until a room is tapped, which
            // sends its card back to the deck.
            Assert.Equal(_MushRoomBelong.JobWaiting, Card(main, _eMushRoomNUMBER.Wind)._belong);
            Play.Tap("Part1Room0");
            Assert.Equal(_MushRoomBelong.CardDeck, Card(main, _eMushRoomNUMBER.Pipe)._belong);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheInstituteListsTheBacteriaOfClearedStagesAndSelectsANewlyMetOne()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            PlayerPrefs.SetString("1_4", "StagePerfectClear");
            // Flagging hide_1 as newly met before entering makes the institute select it and show
            // its stats.
            cCharacterInfoManager._GetInst()._isNewBarteria = true;
            cCharacterInfoManager._GetInst()._isNewBarteriaNumber = eBarteriaNUMBER.hide_1;
            cManagerMainScene main = Enter.Lobby();
            Assert.Equal("붉은 투명 박테리아", Enter.Label("BarteriaName"));
            Assert.Equal("180", Enter.Label("BarteriaHp"));
            Assert.Equal("8", Enter.Label("BarteriaDamage"));
            Assert.Equal("1초간 투명", Enter.Label("BarteriaSkill"));
            Assert.Equal("hide_1", Play.Find("Selected").transform.parent.name);
            // The Barteria tab keeps its mark until it is opened.
            Assert.True(main._IsExclamation(_eScenePlace.Barteria));

            Play.Tap("Barteria");
            Assert.False(main._IsExclamation(_eScenePlace.Barteria));
            Play.Tap("normal_1");
            Assert.Equal("평범한 박테리아", Enter.Label("BarteriaName"));
            Assert.StartsWith("가장 흔한", Enter.Label("BarteriaText"));
            // normal_2 has no cInstituteBarteria, so its tap leaves normal_1 shown and only one
            // model exists under the create position.
            Play.Tap("normal_2");
            Assert.Equal("평범한 박테리아", Enter.Label("BarteriaName"));
            Assert.Null(Play.Find("normal_2").GetComponent<cInstituteBarteria>());
            Assert.Equal(1, main._barteriamanager._createpos.childCount);
            Assert.Empty(Engine.errors);
        }
    }
}
