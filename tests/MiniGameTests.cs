/*
 * Covers the two mini games: entry from the lobby's MiniGame page, paid with a coupon or a watched
 * video, and rounds of the ball game (scene 4) and the defence game (scene 5). EnterGame puts the
 * game into the root's _loadScene and loads scene 1, which after 1.2 seconds has moved on to the
 * scene whose index is the game's enum value; 3 more seconds let the start animation end. Contacts
 * are delivered by sending the handler names through Engine.SendMessage, and the theory runs the
 * same Bump and Fall calls against both games. Rewards are checked on the root's totals and in
 * PlayerPrefs.
 */
using System;
using GoogleMobileAds.Api;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The ball game (scene 4) and the defence game (scene 5).
    public class MiniGameTests
    {
        // Goes through loading to the mini game and lets its start animation end.
        private static void EnterGame(_eGameRule game)
        {
            Play.Start(null);
            cRoot._GetInst()._loadScene = game;
            SceneManager.LoadScene(1);
            Play.Wait(1.2f);
            Assert.Equal((int)game, Engine.scene);
            Play.Wait(3f);
        }

        [Fact]
        public void EnteringAGameSpendsACouponAndCountsItsAchievementAndWithNoneAWatchedVideoLetsIn()
        {
            Enter.ClearedLobby();
            Play.Tap("MiniGame");
            Assert.Equal("0", Enter.Label("Coupon"));
            Play.Tap("BallGame");
            Assert.Null(Play.Find("DefenceGame"));
            // With no coupon and no loaded video, the first enter stays in scene 2 and only gets a
            // video loaded.
            RewardBasedVideoAd.Instance.loaded = false;
            Play.Tap("EnterBallGame");
            Assert.Equal(2, Engine.scene);
            Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
            // With the video loaded, entering does not count achievement 4, and 1.1 seconds later
            // scene 4 is running.
            Play.Tap("EnterBallGame");
            Assert.Equal(0, cRoot._GetInst()._listAch[4]._Count);
            Play.Wait(1.1f);
            Assert.Equal(4, Engine.scene);

            Enter.Lobby();
            // With two coupons, entering the defence game saves one left, counts achievement 5
            // once and leaves no popup.
            cRoot._GetInst()._SetCoupon(2);
            Play.Tap("MiniGame");
            Play.Tap("DefenceGame");
            Play.Tap("EnterDefenceGame");
            Assert.Equal("1", PlayerPrefs.GetString("CouponKey"));
            Assert.Equal(1, cRoot._GetInst()._listAch[5]._Count);
            Assert.Empty(cPopupAndBackKey._GetInst()._stackObject);
            Play.Wait(1.1f);
            Assert.Equal(5, Engine.scene);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void BallsFallInBounceAndTheRoundEndsWhenOneFallsOut()
        {
            EnterGame(_eGameRule.BallGame);
            Play.Wait(1.1f);
            GameObject ball = Play.Find("Ball(Clone)");
            Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
            Assert.True(body.simulated);
            Assert.Null(ball.transform.parent);
            // The ball starts unparented and simulated at speed 15, with no warning shown.
            Assert.Equal(15f, body.velocity.magnitude, 3);
            Assert.Null(Play.Find("Warning(Clone)"));

            Vector2 before = body.velocity;
            // A hit on WallL negates only the x velocity and keeps y.
            Engine.SendMessage(ball, "OnCollisionEnter2D", new Collision2D(Play.Find("WallL"), Vector2.zero));
            Assert.Equal(-before.x, body.velocity.x, 3);
            Assert.Equal(before.y, body.velocity.y, 3);

            Play.Wait(66f);
            Assert.Equal("01:52", Enter.Label("Time"));
            // The ball entering Out ends the round at level 1, with 01:07 as clear time, 300 gold
            // (1000 + 300 = 1300) and 5 rubies.
            Engine.SendMessage(Play.Find("Out"), "OnTriggerEnter2D", ball.GetComponent<CircleCollider2D>());
            Engine.Frame();
            Assert.Equal(1, cBallGame._GetInst()._clearLavel);
            Assert.Equal("01:07", Enter.Label("ClearTime"));
            Assert.Equal("300", Enter.Label("RewardGoldLabel"));
            Assert.Equal(1300f, cRoot._GetInst()._totalCoin);
            Assert.Equal(5, cRoot._GetInst()._totalRuby);
            Assert.Empty(Engine.errors);

            Play.Tap("Home");
            Play.Wait(1.1f);
            Assert.Equal(2, Engine.scene);
        }

        [Theory]
        [InlineData(_eGameRule.BallGame)]
        [InlineData(_eGameRule.Defence)]
        public void BumpPlaysTheFieldsContactsAndAFallEndsTheRoundEarly(_eGameRule game)
        {
            EnterGame(game);
            Play.Wait(2f);
            MiniGames.Bump();
            if (game == _eGameRule.BallGame)
            {
                // In the ball game Bump sets the block's attack trigger; in the defence game no
                // balloon remains after it.
                Assert.Contains("_isattack", Play.Find("Block").GetComponent<Animator>().triggers);
                // The push ball sets the ball's speed to its bounce power.
                Assert.Equal(30f, Play.Find("Ball(Clone)").GetComponent<Rigidbody2D>().velocity.magnitude, 3);
            }
            else Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(cBarteriaAir)));
            MiniGames.Fall();
            // A fall two seconds in ends the round with 100 gold, making 1000 + 100 = 1100.
            Assert.Equal("00:02", Enter.Label("ClearTime"));
            Assert.Equal("100", Enter.Label("RewardGoldLabel"));
            Assert.Equal(1100f, cRoot._GetInst()._totalCoin);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void SurvivingThreeMinutesEndsTheRoundAtTheTopLevel()
        {
            EnterGame(_eGameRule.Defence);
            // The defence ball bursts a balloon, which goes back to the basket.
            cBarteriaAir air = UnityEngine.Object.FindObjectOfType(typeof(cBarteriaAir)) as cBarteriaAir;
            // A balloon rises at the start; a hit from DefenceBall hides it, returns it to the
            // basket's list and puts the burst effect at the hit point.
            Assert.True(air.GetComponent<Rigidbody2D>().velocity.y > 0f);
            Vector3 where = air.transform.position;
            Engine.SendMessage(air.gameObject, "OnCollisionEnter2D", new Collision2D(Play.Find("DefenceBall"), where));
            Assert.False(air.gameObject.activeSelf);
            Assert.Contains(air, cWasteBasketManager._GetInst()._monsterList);
            Assert.Equal(where, Play.Find("Air_boom(Clone)").transform.position);
            // With Time.timeScale at 30, waiting 181/30 seconds lets the round pass its three
            // minutes, as the 03:00 clear time shows.
            Time.timeScale = 30f;
            Play.Wait(181f / 30f);
            Assert.NotNull(Play.Find("Clear"));
            // Surviving ends at level 3, with 1000 gold added for 2000, one low spore and
            // achievement 7 counted once.
            Assert.Equal(3, cDefenceGame._GetInst()._clearLavel);
            Assert.Equal("03:00", Enter.Label("ClearTime"));
            Assert.Equal(2000f, cRoot._GetInst()._totalCoin);
            Assert.Equal("1", PlayerPrefs.GetString("KindLowClass"));
            Assert.Equal(1, cRoot._GetInst()._listAch[7]._Count);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheOptionButtonPausesTheRound()
        {
            EnterGame(_eGameRule.Defence);
            Play.Tap("Option");
            // Option pauses the round by setting the time scale to 0 and opens the mini game
            // option popup.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("PopupMiniGameOption(Clone)", cPopupAndBackKey._GetInst()._stackObject.Peek().name);
        }
    }
}
