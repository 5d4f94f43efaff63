/*
 * Plays scene 3 without real physics or input. Bacteria come in through the wave manager, and
 * contacts are delivered as OnCollisionEnter2D or trigger messages through Engine.SendMessage.
 * Time moves only through Play.Wait and Engine.Frame. Bring spawns a bacterium, Hit places it and
 * reports its contact, Fall drops it into the village, and Left and Tip find the left bar and its
 * far end. Each test then checks hit points, states, pooling, the village's life and the kill
 * gold.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Stage play (scene 3): the bars and touch, the bacteria and their kinds, the village.
    public class BarteriaTests
    {
        /// <summary>The wave manager brings one of that kind in through a pipe, as a Special entry does.</summary>
        internal static cBarteriaBase Bring(eBarteriaNUMBER kind)
        {
            // Only the kind is set on the cSpecial. The newest entry of _Barterias is the one just
            // brought, and it may be a pooled object coming back rather than a new one.
            cWaveManager wave = cMainGame._GetInst()._waveManager;
            wave._WhatStage(new cSpecial { _number = kind });
            return wave._Barterias.Last().GetComponent<cBarteriaBase>();
        }

        /// <summary>The physics reports that the bacterium at that place met the object.</summary>
        private static void Hit(GameObject target, cBarteriaBase barteria, Vector3 at)
        {
            // The position is set before the message because where the bacterium sits along the
            // bar decides the damage, as the pivot and tip cases show.
            barteria.transform.position = at;
            Engine.SendMessage(target, "OnCollisionEnter2D", new Collision2D(barteria.gameObject, at));
        }

        private static void Fall(cBarteriaBase barteria)
        {
            // The village learns of a fall only through its own trigger, fed the bacterium's
            // collider; a cBarteriaCoin can be passed too.
            Engine.SendMessage(Play.Find("Village"), "OnTriggerEnter2D", barteria.GetComponent<Collider2D>());
        }

        private static cBarBase Left() { return cMainGame._GetInst()._gameTouchManager._leftbartouch._bar; }

        /// <summary>
        /// Reflects the pivot child through the bar's position to give the opposite end: with the
        /// bar at (0,0) and its pivot at (-1,0), the tip is 2·(0,0) − (-1,0) = (1,0).
        /// </summary>
        private static Vector3 Tip(cBarBase bar) { return bar.transform.position * 2f - bar.transform.GetChild(0).position; }

        [Fact]
        public void ATouchSwingsItsBarOnceAndTheRisingBarHitsAwayFromItsPivotWithItsLevelsDamage()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            // NormalKey 1 is the level whose damage is 15, so a tip hit takes 200 to 185.
            PlayerPrefs.SetString("NormalKey", "1");
            cMainGame main = StageTests.Enter("1_1");
            StageTests.StartGame();
            Play.Wait(0.1f);
            cBarteriaBase barteria = main._waveManager._Barterias[0].GetComponent<cBarteriaBase>();
            cBarBase left = Left(), right = main._gameTouchManager._rightbartouch._bar;
            // A second touch while the bar is rising does not swing it again, so only one sound
            // plays.
            Stage.Touch(BARTYPE.LEFT);
            Assert.Equal(_eBarState.UP, left._state);
            Assert.Equal(_eBarState.IDLE, right._state);
            Stage.Touch(BARTYPE.LEFT);
            Assert.Single(left.GetComponent<AudioSource>().played);
            // One unit out from the pivot the rising bar deals nothing; only the tip hit counts.
            Hit(left.gameObject, barteria, left.transform.GetChild(0).position + new Vector3(1f, 0f));
            Assert.Equal(200, barteria._nHp);
            Hit(left.gameObject, barteria, Tip(left));
            Assert.Equal(185, barteria._nHp);
            // After 0.5 s the swing is over, and an idle bar deals nothing even at its tip.
            Play.Wait(0.5f);
            Assert.Equal(_eBarState.IDLE, left._state);
            Hit(left.gameObject, barteria, Tip(left));
            Assert.Equal(185, barteria._nHp);
            Stage.Touch(BARTYPE.RIGHT);
            Assert.Equal(_eBarState.UP, right._state);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void BumpMeetsABacteriumJustOutOfItsPipeOnceItHasStarted()
        {
            Play.Start(null);
            cMainGame main = StageTests.Enter("1_1");
            cBarteriaBase barteria = Bring(eBarteriaNUMBER.normal_1);
            Vector3 pipe = barteria.transform.position;
            // The first Bump leaves the new bacterium at its pipe. Only the second, once it has
            // started, brings it to the right bar's tip with the contact sound.
            Stage.Bump();
            Assert.Equal(pipe, barteria.transform.position);
            Stage.Bump();
            Assert.Equal(Tip(main._gameTouchManager._rightbartouch._bar), barteria.transform.position);
            Assert.Contains(main._ManagerSound._Bac_Coll, barteria.GetComponent<AudioSource>().played);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheSpikySwordLightningHotDogAndBatBarsAddTheirOwnRules()
        {
            // Spiky: a touch hits every bacterium in its box, rising or not, then it rests 3 s.
            Play.Start(null);
            // Replacing cRoot's bar before entering makes the stage build that bar. Each later
            // section does the same after a fresh Play.Start.
            cRoot._GetInst()._bar = new cSpikyInfomation();
            cMainGame main = StageTests.Enter("1_1");
            StageTests.StartGame();
            // 0.6 s lets two bacteria out. The second sits 0.5 to the right of the bar, inside its
            // box, so one contact costs both 8 (200 to 192). The repeat during the rest does
            // nothing, and after 3.1 s the next contact costs 8 more.
            Play.Wait(0.6f);
            cBarteriaBase first = main._waveManager._Barterias[0].GetComponent<cBarteriaBase>();
            cBarteriaBase second = main._waveManager._Barterias[1].GetComponent<cBarteriaBase>();
            second.transform.position = Left().transform.position + new Vector3(0.5f, 0f);
            Hit(Left().gameObject, first, Left().transform.position);
            Assert.Equal(new[] { 192, 192 }, new[] { first._nHp, second._nHp });
            Hit(Left().gameObject, first, Left().transform.position);
            Assert.Equal(192, first._nHp);
            Play.Wait(3.1f);
            Hit(Left().gameObject, first, Left().transform.position);
            Assert.Equal(184, first._nHp);

            // Sword: a rising bar hits anywhere along it, the pivot too.
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            cRoot._GetInst()._bar = new cSwordInfomation();
            main = StageTests.Enter("1_1");
            StageTests.StartGame();
            Play.Wait(0.1f);
            first = main._waveManager._Barterias[0].GetComponent<cBarteriaBase>();
            Stage.Touch(BARTYPE.LEFT);
            // A hit at the pivot itself still deals the Sword's 5.
            Hit(Left().gameObject, first, Left().transform.GetChild(0).position);
            Assert.Equal(195, first._nHp);

            // Lightning: shocks what it meets only in its 3 s on, then it is off 3 s.
            Play.Start(null);
            cRoot._GetInst()._bar = new cLightningInfomation();
            main = StageTests.Enter("1_1");
            StageTests.StartGame();
            Play.Wait(0.6f);
            first = main._waveManager._Barterias[0].GetComponent<cBarteriaBase>();
            second = main._waveManager._Barterias[1].GetComponent<cBarteriaBase>();
            // At 0.6 s the bar is on and the shock lands; 2.5 s later, 3.1 s in, it is off and the
            // second bacterium gets none.
            Hit(Left().gameObject, first, Tip(Left()));
            Assert.NotNull(first.GetComponent<cSkillShock>());
            Play.Wait(2.5f);
            Hit(Left().gameObject, second, Tip(Left()));
            Assert.Null(second.GetComponent<cSkillShock>());
            Assert.Empty(Engine.errors);

            // Hot dog: no damage, the bacterium grows by the bar's value in thousandths.
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            cRoot._GetInst()._bar = new cDropletInfomation();
            main = StageTests.Enter("1_1");
            StageTests.StartGame();
            Play.Wait(0.1f);
            first = main._waveManager._Barterias[0].GetComponent<cBarteriaBase>();
            Stage.Touch(BARTYPE.LEFT);
            Hit(Left().gameObject, first, Tip(Left()));
            // The hot dog leaves hit points at 200 and sets the size limit on the bacterium's
            // cSkill8 instead.
            Assert.Equal(200, first._nHp);
            Assert.Equal(1.05f, first.GetComponent<cSkill8>()._MaximumSize, 3);

            // Bat: near the pivot its damage, at its end a home run that removes the bacterium.
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            cRoot._GetInst()._bar = new cBatInfomation();
            main = StageTests.Enter("1_1");
            StageTests.StartGame();
            Play.Wait(0.6f);
            first = main._waveManager._Barterias[0].GetComponent<cBarteriaBase>();
            second = main._waveManager._Barterias[1].GetComponent<cBarteriaBase>();
            Stage.Touch(BARTYPE.LEFT);
            // At the pivot the Bat deals its 6; at the tip it adds cBatSkill, and the bacterium is
            // gone 1.6 s later.
            Hit(Left().gameObject, first, Left().transform.GetChild(0).position);
            Assert.Equal(194, first._nHp);
            // With all of its pooled effects out, the home run flies without one.
            for (GameObject free = cBatEffectContainer._GetInst()._GetEffect(); free != null; free = cBatEffectContainer._GetInst()._GetEffect()) free.SetActive(true);
            Hit(Left().gameObject, second, Tip(Left()));
            Assert.NotNull(second.GetComponent<cBatSkill>());
            Play.Wait(1.6f);
            Assert.False(second.gameObject.activeSelf);
            // A container made at the hit itself (none in the scene) has no effects before its Start.
            Object.Destroy(cBatEffectContainer._GetInst().gameObject);
            Engine.Frame();
            Stage.Touch(BARTYPE.LEFT);
            Hit(Left().gameObject, first, Tip(Left()));
            Play.Wait(1.6f);
            Assert.False(first.gameObject.activeSelf);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ABacteriumAtZeroHpDiesOnceWithItsKillGoldAndComesBackFromThePool()
        {
            Play.Start(null);
            cMainGame main = StageTests.Enter("1_1");
            cWaveManager wave = main._waveManager;
            StageTests.StartGame();
            Play.Wait(0.6f);
            // The progress bar's target is kept to show that a kill does not move it.
            float progress = cGameUIManager._GetInst()._uiProgression._tweenfill.to;
            cBarteriaBase barteria = wave._Barterias[0].GetComponent<cBarteriaBase>();
            // 150 of 200 leaves 50, so it is still alive.
            barteria._HpDown(150, _eEffectSTATE.NULL);
            Engine.Frame();
            Assert.True(barteria.gameObject.activeSelf);
            // Poisoned when it dies, it comes back from the pool without the poison.
            barteria.gameObject.AddComponent<cSkillPoison>();
            Engine.Frame();
            // The first 50 brings it to 0. The second lands on an already dying bacterium and must
            // not count again, so there is one kill and a single 10 of kill gold.
            barteria._HpDown(50, _eEffectSTATE.ASH);
            barteria._HpDown(50, _eEffectSTATE.ASH);
            Play.Wait(0.5f);
            Assert.False(barteria.gameObject.activeSelf);
            Assert.DoesNotContain(barteria.gameObject, wave._Barterias);
            Assert.Contains(barteria, cWasteBasketManager._GetInst()._monsterList);
            Assert.Equal(new[] { 1, 1 }, new[] { wave._monsterLive, wave._killMonster });
            Assert.Equal(10f, main._GetBarteriaKillGold());
            Assert.Contains(Engine.Objects(), go => go.name == "Ash(Clone)");
            Assert.Equal(progress, cGameUIManager._GetInst()._uiProgression._tweenfill.to);
            // Three seconds later the pool returns it with its full 200 and without the poison,
            // and the kill count is unchanged.
            Play.Wait(3f);
            Assert.True(barteria.gameObject.activeSelf);
            Assert.Equal(200, barteria._nHp);
            Assert.Null(barteria.GetComponent<cSkillPoison>());
            Assert.Equal(1, wave._killMonster);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void ZombiesHealSpeedOnesAreFastDawdlersSlowAndTheRichOneDropsCoinsThatPay()
        {
            Play.Start(null);
            cMainGame main = StageTests.Enter("1_1");
            cBarteriaBase zombie = Bring(eBarteriaNUMBER.zombie_1), normal = Bring(eBarteriaNUMBER.normal_1);
            cBarteriaBase speed = Bring(eBarteriaNUMBER.speed_1), dawdler = Bring(eBarteriaNUMBER.dawdler);
            cBarteriaBase rich = Bring(eBarteriaNUMBER.rich);
            // A speed one's tails trail from where they rest, the last ones too.
            Transform tail = ((cBarteriaSpeed)speed)._tail3Transporm;
            tail.localPosition = new Vector3(-0.4f, 0f);
            Engine.Frame();
            float[] speeds = new[] { speed, normal, dawdler }.Select(b => b._GetRigidbody().velocity.magnitude).ToArray();
            Assert.True(speeds[0] > speeds[1] && speeds[1] > speeds[2]);
            Assert.Equal(new Vector3(-0.4f, 0f) + (Vector3)(-speed._GetRigidbody().velocity * 0.019f), tail.localPosition);
            zombie._HpDown(100, _eEffectSTATE.NULL);
            Play.Wait(1.1f);
            // By 1.1 s the rich bacterium has dropped exactly one coin at its position, worth the
            // skill value the info manager gives for 11.
            cBarteriaCoin coin = Assert.Single(Engine.Objects().Select(go => go.GetComponent<cBarteriaCoin>()), c => c != null);
            Assert.Equal(rich.transform.position, coin.transform.position);
            Assert.Equal(cCharacterInfoManager._GetInst()._GetMushRoomInfo(11)._GetSkillValue(), coin._gold);
            // A coin reaching the village pays its gold and costs no life.
            Fall(coin);
            Assert.Equal(coin._gold, main._GetBarteriaKillGold());
            Assert.Equal(50f, main._GetLife());
            Play.Wait(4f);
            Assert.Equal(100, zombie._nHp);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void SplitsSplitInThreeABoomArmedAfterSevenSecondsBlastsItsNeighboursAndArbitersHideTheirs()
        {
            Play.Start(null);
            cMainGame main = StageTests.Enter("1_1");
            cWaveManager wave = main._waveManager;
            cBarteriaBase splits = Bring(eBarteriaNUMBER.splits);
            // At 7.1 s the splits bacterium is inactive, and three live split pieces have replaced
            // it, all counted as live.
            Play.Wait(7.1f);
            Assert.False(splits.gameObject.activeSelf);
            Assert.Equal(3, wave._Barterias.Count(go => go.GetComponent<cBarteriaSplit>() != null && go.activeSelf));
            Assert.Equal(3, wave._monsterLive);
            // A piece that dies shocked and poisoned comes back with neither.
            cBarteriaBase piece = wave._Barterias.First(go => go.GetComponent<cBarteriaSplit>() != null).GetComponent<cBarteriaBase>();
            piece.gameObject.AddComponent<cSkillShock>()._Init();
            piece.gameObject.AddComponent<cSkillPoison>();
            Engine.Frame();
            piece._HpDown(1000, _eEffectSTATE.ASH);
            Engine.Frame();
            Assert.False(piece.gameObject.activeSelf);
            Assert.Null(piece.GetComponent<cSkillShock>());
            Assert.Null(piece.GetComponent<cSkillPoison>());
            // _AllDie clears the stage before the boom section.
            wave._AllDie();

            cBarteriaBase boom = Bring(eBarteriaNUMBER.boom), near = Bring(eBarteriaNUMBER.normal_1);
            Engine.Frame();
            near.transform.position = boom.transform.position + new Vector3(0.5f, 0f);
            // The contacts at 0 s and 3.6 s have no effect. Only after 7.1 s in all is the boom
            // armed. The third contact then costs the neighbour 0.5 to its right 5, pushes it away
            // at 10, and the boom is gone a frame later.
            Engine.SendMessage(boom.gameObject, "OnCollisionEnter2D", new Collision2D(Left().gameObject, boom.transform.position));
            Assert.Equal(200, near._nHp);
            Play.Wait(3.6f);
            Engine.SendMessage(boom.gameObject, "OnCollisionEnter2D", new Collision2D(Left().gameObject, boom.transform.position));
            Assert.Equal(200, near._nHp);
            Play.Wait(3.5f);
            Engine.SendMessage(boom.gameObject, "OnCollisionEnter2D", new Collision2D(Left().gameObject, boom.transform.position));
            Assert.Equal(195, near._nHp);
            Assert.Equal(new Vector2(10f, 0f), near._GetRigidbody().velocity);
            Engine.Frame();
            Assert.False(boom.gameObject.activeSelf);
            // One back from the pool counts its 7 s afresh, not on from where it died.
            Assert.Same(boom, Bring(eBarteriaNUMBER.boom));
            Play.Wait(5f);
            boom._HpDown(200, _eEffectSTATE.NULL);
            Play.Wait(0.1f);
            Assert.Same(boom, Bring(eBarteriaNUMBER.boom));
            Play.Wait(3f);
            Engine.SendMessage(boom.gameObject, "OnCollisionEnter2D", new Collision2D(Left().gameObject, boom.transform.position));
            Assert.Equal(eBarteriaSTATE.Live, boom._state);

            cBarteriaBase arbiter = Bring(eBarteriaNUMBER.arbiter);
            Engine.Frame();
            // The arbiter's second child carries its field. A bacterium staying in it turns
            // transparent within 1.2 s, while the arbiter itself gets no cSkillHide.
            GameObject field = arbiter.transform.GetChild(1).gameObject;
            Engine.SendMessage(field, "OnTriggerStay2D", near.GetComponent<Collider2D>());
            Engine.SendMessage(field, "OnTriggerStay2D", arbiter.GetComponent<Collider2D>());
            Play.Wait(1.2f);
            Assert.Equal(0f, near.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a);
            Assert.Null(arbiter.GetComponent<cSkillHide>());
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void AHideOneTurnsTransparentForItsSecondsAfterFiveAndComesBack()
        {
            Play.Start(null);
            StageTests.Enter("1_1");
            cBarteriaBase hide = Bring(eBarteriaNUMBER.hide_1);
            SpriteRenderer body = hide.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
            // It hides from 5 s on, so it is transparent at 6.5 s. By 8.1 s it is opaque again and
            // its cSkillHide has been removed.
            Play.Wait(6.5f);
            Assert.Equal(0f, body.color.a);
            Play.Wait(1.6f);
            Assert.Equal(1f, body.color.a);
            Assert.Null(hide.GetComponent<cSkillHide>());
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void AMedicHealsTheOthersBesideItByItsValueEveryFiveSeconds()
        {
            Play.Start(null);
            StageTests.Enter("1_1");
            cBarteriaBase medic = Bring(eBarteriaNUMBER.medic_1), near = Bring(eBarteriaNUMBER.normal_1), far = Bring(eBarteriaNUMBER.normal_1);
            Engine.Frame();
            // The two others sit 1 and 3 units from the medic, and all three are at 100. By 5.2 s
            // only the near one has gained 30, and a single Healing effect appears at it.
            near.transform.position = medic.transform.position + new Vector3(1f, 0f);
            far.transform.position = medic.transform.position + new Vector3(3f, 0f);
            foreach (cBarteriaBase barteria in new[] { medic, near, far }) barteria._HpDown(100, _eEffectSTATE.NULL);
            Play.Wait(5.2f);
            Assert.Equal(new[] { 100, 130, 100 }, new[] { medic._nHp, near._nHp, far._nHp });
            Assert.Equal(near.transform.position, Assert.Single(Engine.Objects(), go => go.name == "Healing(Clone)").transform.position);
            Assert.Empty(Engine.errors);
        }

        // The allkill over tile 14 (column 2), whose circle also touches tiles of columns 1 and 3;
        // a mushroom on tiles 8 and 7.
        [Fact]
        public void AllkillWipesTheColumnUnderItAndThrowbodySealsAMushroom()
        {
            Play.Start(null);
            cMainGame main = StageTests.Enter("1_1");
            cBarteriaBase allkill = Bring(eBarteriaNUMBER.allkill);
            // Tile 14 is column 2 of a board six columns wide (14 = 2 + 2·6). The eight tiles of
            // that column, 2, 8, 14 … 44, are checked after 10.1 s.
            allkill.transform.position = Stage.TilePosition(14);
            // Each mushroom is made under its tile, and the tile is marked Crammed with the
            // mushroom as its object, as a placement would do.
            cCharacterObject[] mushrooms = new[] { 8, 7 }.Select(i => Scenes.Make<cCharacterObject>("Mushroom", main._mapManager._mapList[i].transform)).ToArray();
            foreach (cCharacterObject mushroom in mushrooms)
            {
                mushroom.transform.parent.GetComponent<cMap>()._object = mushroom.gameObject;
                mushroom.transform.parent.GetComponent<cMap>()._state = eMAPSTATE.Crammed;
            }
            Play.Wait(10.1f);
            Assert.False(allkill.gameObject.activeSelf);
            Assert.All(Enumerable.Range(0, 8), row => Assert.Equal(eMAPSTATE.Impossibility, main._mapManager._mapList[2 + row * 6]._state));
            // The mushroom on tile 8, in column 2, is removed. Tile 7, in column 1, stays Crammed
            // though the circle touches it.
            Assert.False(mushrooms[0].gameObject.activeSelf);
            Assert.Equal(eMAPSTATE.Crammed, main._mapManager._mapList[7]._state);

            // A throwbody brought next seals the surviving mushroom within 7 s and leaves no live
            // bacterium.
            cBarteriaBase throwBody = Bring(eBarteriaNUMBER.throwbody);
            Play.Wait(7f);
            Assert.Equal(_eMushRoomState.Seal, mushrooms[1]._state);
            Assert.Equal(0, main._waveManager._monsterLive);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheVillageTakesEachBacteriumsDamageWhileGiftsPayAndLifeOnesHeal()
        {
            Play.Start(null);
            // With life set to 150, a normal's fall leaves 140. A second later the bar fills to 1
            // − 10/150.
            cRoot._GetInst()._SetLife(150);
            cMainGame main = StageTests.Enter("1_1");
            cBarteriaBase normal = Bring(eBarteriaNUMBER.normal_1), polluter = Bring(eBarteriaNUMBER.playeronkill);
            cBarteriaBase gift = Bring(eBarteriaNUMBER.gift), life = Bring(eBarteriaNUMBER.life);
            Engine.Frame();
            Fall(normal);
            Assert.Equal("140", Play.Find("Life").GetComponent<UILabel>().text);
            Play.Wait(1.1f);
            Assert.Equal(1f - 10f / 150f, Play.Find("LifeBar").GetComponent<UISprite>().fillAmount, 4);
            Assert.False(normal.gameObject.activeSelf);
            Assert.Equal(3, main._waveManager._monsterLive);
            // The polluter takes life from 140 to 40. The gift leaves life alone and pays 200
            // gold. The life bacterium brings life back to 50, and all four are gone from the wave
            // list.
            Fall(polluter);
            Assert.Equal(40f, main._GetLife());
            Fall(gift);
            Assert.Equal(40f, main._GetLife());
            Assert.Equal(200f, main._GetBarteriaKillGold());
            Fall(life);
            Assert.Equal("50", Play.Find("Life").GetComponent<UILabel>().text);
            Assert.Empty(main._waveManager._Barterias);
            Assert.Empty(Engine.errors);
        }
    }
}
