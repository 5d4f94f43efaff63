using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Stage play's board (scene 3): placing and removing mushrooms, and the mushrooms' skills.
    public class BoardTests
    {
        private static cMap Tile(int i) { return cMainGame._GetInst()._mapManager._mapList[i]; }

        private static bool Open(string menu) { return Play.Find(menu) != null; }

        private static string Left(int slot) { return Play.Find("Slot" + slot).transform.GetChild(1).GetComponent<UILabel>().text; }

        /// <summary>Places the card of that deck slot on the tile through the menu and lets it start.</summary>
        private static T Place<T>(int tile, int slot) where T : cCharacterObject
        {
            Stage.TapTile(tile);
            Assert.True(Play.Tap("Slot" + slot));
            Engine.Frame();
            return Tile(tile).transform.GetChild(0).GetComponent<T>();
        }

        private static cBarteriaBase Barteria(Vector3 position)
        {
            GameObject go = Object.Instantiate(Resources.Load("Monster/normal_1") as GameObject);
            go.transform.position = position;
            Engine.Frame();
            return go.GetComponent<cBarteriaBase>();
        }

        private static int Attacks(cCharacterObject unit) { return unit.GetComponent<Animator>().triggers.FindAll(t => t == "_isattack").Count; }

        [Fact]
        public void AMushroomPlacedAfterTheLobbyIsItsCardsOwnUnit()
        {
            // The lobby reads the cards first, and they keep the prefabs they loaded then.
            Enter.ClearedLobby();
            StageTests.Enter("1_2");
            Assert.NotNull(Place<cHead>(20, 0));
        }

        [Fact]
        public void TapsPlaceAMushroomFromTheDeckUpToItsLimitAndRemoveIt()
        {
            Play.Start(null);
            PlayerPrefs.SetString("BattleDeck_2", ((int)_eMushRoomNUMBER.Coin).ToString());
            StageTests.Enter("1_2");

            Stage.TapTile(20);
            Assert.True(Open("CreateSlot"));
            Assert.False(Open("DeleteSlot"));
            Assert.Null(Play.Find("Slot1"));
            Assert.Equal("6/6", Left(0));
            Assert.True(Play.Tap("Slot0"));
            Assert.False(Open("CreateSlot"));
            Assert.Equal(eMAPSTATE.Crammed, Tile(20)._state);
            cHead head = Tile(20).transform.GetChild(0).GetComponent<cHead>();
            Assert.Same(head.gameObject, Tile(20)._object);

            // The Coin card may stand once at level 0: a second choice places nothing.
            Stage.TapTile(21);
            Assert.Equal("1/1", Left(2));
            Play.Tap("Slot2");
            Stage.TapTile(22);
            Assert.Equal("0/1", Left(2));
            Assert.Equal("5/6", Left(0));
            Play.Tap("Slot2");
            Assert.True(Open("CreateSlot"));
            Assert.Null(Tile(22)._object);
            Assert.Equal(eMAPSTATE.Enableplacement, Tile(22)._state);

            // A second tap closes the open menu and opens no other.
            Stage.TapTile(20);
            Assert.False(Open("CreateSlot"));
            Assert.False(Open("DeleteSlot"));
            Stage.TapTile(20);
            Assert.True(Open("DeleteSlot"));
            Assert.False(Open("CreateSlot"));
            Assert.True(Play.Tap("DeleteSlot"));
            Assert.False(Open("DeleteSlot"));
            Assert.Equal(eMAPSTATE.Enableplacement, Tile(20)._state);
            Assert.Null(Tile(20)._object);
            Assert.Equal(0, Tile(20).transform.childCount);
            Assert.False(head.gameObject.activeSelf);

            Tile(5)._state = eMAPSTATE.Impossibility;
            Stage.TapTile(5);
            Assert.False(Open("CreateSlot"));
            Assert.False(cMainGame._GetInst()._gameTouchManager._isOpen);
            Assert.Empty(Engine.errors);
        }
    
        [Fact]
        public void AMushroomCyclesWithItsCardsSkillValueAndDelayAndRestsWhileSealed()
        {
            Play.Start(null);
            PlayerPrefs.SetString("BattleDeck_1", ((int)_eMushRoomNUMBER.Poison).ToString());
            PlayerPrefs.SetString("LevelKeyPoison", "3");
            PlayerPrefs.SetString("BattleDeck_2", ((int)_eMushRoomNUMBER.Sticky).ToString());
            PlayerPrefs.SetString("LevelKeySticky", "2");
            StageTests.Enter("1_2");
            cPoison poison = Place<cPoison>(14, 1);
            cSticky sticky = Place<cSticky>(20, 2);
            cBarteriaBase barteria = Barteria(Tile(14).transform.position + Vector3.up);

            // The Sticky holds what enters in its 3 s of attack, a thrower (no body of its own) too,
            // then frees it and rests its delay; sealed, it frees what it holds.
            GameObject thrower = Object.Instantiate(Resources.Load("Monster/throwbody") as GameObject);
            thrower.SetActive(false);
            Engine.SendMessage(sticky.gameObject, "OnTriggerEnter2D", thrower.GetComponent<Collider2D>());
            Engine.SendMessage(sticky.gameObject, "OnTriggerEnter2D", barteria.GetComponent<Collider2D>());
            Assert.Equal(RigidbodyConstraints2D.FreezeAll, barteria._GetRigidbody().constraints);

            Engine.Frame();
            Assert.Equal(_eMushRoomState.Attacking, poison._state);
            Assert.Equal(1, Attacks(poison));
            GameObject needle = poison._objneedle.gameObject;
            Assert.True(needle.activeSelf);
            Engine.SendMessage(needle, "OnTriggerEnter2D", barteria.GetComponent<Collider2D>());
            Engine.Frame();
            Assert.False(needle.activeSelf);
            Assert.Equal(200 - 24, barteria._nHp);

            // 0.6 s of attack, then the level 3 delay of 3 s.
            Play.Wait(3.5f);
            Assert.Equal(1, Attacks(poison));
            Assert.Equal(RigidbodyConstraints2D.FreezeRotation, barteria._GetRigidbody().constraints);
            Assert.Equal(_eMushRoomState.Delayiing, sticky._state);
            Play.Wait(0.2f);
            Assert.Equal(2, Attacks(poison));

            poison._state = _eMushRoomState.Seal;
            Engine.Frame();
            Assert.False(needle.activeSelf);
            Play.Wait(5.5f);
            Assert.Equal(_eMushRoomState.Sealing, poison._state);
            Assert.Equal(2, Attacks(poison));
            Assert.Equal(_eMushRoomState.Attack, sticky._state);
            Engine.SendMessage(sticky.gameObject, "OnTriggerEnter2D", barteria.GetComponent<Collider2D>());
            sticky._state = _eMushRoomState.Seal;
            Engine.Frame();
            Assert.Equal(RigidbodyConstraints2D.FreezeRotation, barteria._GetRigidbody().constraints);
            poison._state = _eMushRoomState.Delayiing;
            Play.Wait(3.1f);
            Assert.Equal(3, Attacks(poison));
            // Its needle lives its full second again, however short its last flight was.
            Play.Wait(0.8f);
            Assert.True(needle.activeSelf);
            Assert.Empty(Engine.errors);
        }
    
        [Fact]
        public void APipeSwallowsABacteriumWithItsSkillValueInHpOrLessAndLeavesAStrongerOne()
        {
            Play.Start(null);
            PlayerPrefs.SetString("BattleDeck_1", ((int)_eMushRoomNUMBER.Pipe).ToString());
            StageTests.Enter("1_2");
            cPipeMushRoom pipe = Place<cPipeMushRoom>(14, 1);
            cBarteriaBase strong = BarteriaTests.Bring(eBarteriaNUMBER.normal_1), weak = BarteriaTests.Bring(eBarteriaNUMBER.normal_1);
            Engine.Frame();
            strong._HpDown(169, _eEffectSTATE.NULL);
            weak._HpDown(170, _eEffectSTATE.NULL);
            Engine.SendMessage(pipe.gameObject, "OnCollisionEnter2D", new Collision2D(strong.gameObject, strong.transform.position));
            Engine.SendMessage(pipe.gameObject, "OnCollisionEnter2D", new Collision2D(weak.gameObject, weak.transform.position));
            Play.Wait(0.1f);
            Assert.Equal(31, strong._nHp);
            Assert.True(strong.gameObject.activeSelf);
            Assert.False(weak.gameObject.activeSelf);
            Assert.Equal(1, cMainGame._GetInst()._waveManager._killMonster);
            Assert.Equal(1, Attacks(pipe));
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void MeetPlaysEachBacteriumsContactsInItsOwnFrameWithTheMushroomsTheirShotsAndTheOtherBacteria()
        {
            Play.Start(null);
            PlayerPrefs.SetString("BattleDeck_1", ((int)_eMushRoomNUMBER.Cannon).ToString());
            StageTests.Enter("1_2");
            Place<cHead>(0, 0);
            Place<cHead>(1, 0);
            Place<cCannon>(4, 1);
            Place<cCannon>(5, 1);
            cBarteriaBase a = Barteria(new Vector3(0f, 4f)), b = Barteria(new Vector3(1f, 4f));
            a.gameObject.AddComponent<cSkillShock>()._Init();
            Engine.Frame();

            // Both Heads hit each bacterium, being Idle again by its round; the shocked one passes
            // its shock to the other it touches, which costs that one the shock's 10.
            Stage.Meet();
            Assert.Equal(200 - 30, a._nHp);
            Assert.Equal(200 - 30 - 10, b._nHp);
            Assert.NotNull(b.GetComponent<cSkillShock>());

            // Each cannon fires two shots at once, up and down: the first bacterium meets all four.
            Play.Wait(2f);
            Assert.Equal(4, Engine.Objects().Count(go => go.GetComponent<cSkill13>() != null));
            Stage.Meet();
            Assert.Equal(200 - 30 - 30 - 4 * 20, a._nHp);
            Assert.Equal(200 - 30 - 10 - 30, b._nHp);
            Assert.DoesNotContain(Engine.Objects(), go => go.GetComponent<cSkill13>() != null);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void TheBoomerangFliesDownUpAndHomeAndAfterItsReloadHitsAgain()
        {
            Play.Start(null);
            PlayerPrefs.SetString("BattleDeck_1", ((int)_eMushRoomNUMBER.Boomerang).ToString());
            StageTests.Enter("1_2");
            cBoomerang boomerang = Place<cBoomerang>(20, 1);
            GameObject thrown = boomerang._boomerang;
            cBarteriaBase barteria = Barteria(new Vector3(0f, 4f));
            Play.Wait(1f);
            Assert.True(thrown.activeSelf);
            Stage.Meet();
            Assert.Equal(200 - 16, barteria._nHp);
            float low = thrown.transform.position.y, high = low;
            for (int frame = 0; frame < 600 && thrown.activeSelf; frame++)
            {
                Engine.Frame();
                low = System.Math.Min(low, thrown.transform.position.y);
                high = System.Math.Max(high, thrown.transform.position.y);
            }
            Assert.True(low < -6.6f && high > 4.5f);
            Assert.Equal(_eMushRoomState.Delayiing, boomerang._state);
            for (int frame = 0; frame < 600 && !thrown.activeSelf; frame++) Engine.Frame();
            Stage.Meet();
            Assert.Equal(200 - 16 - 16, barteria._nHp);
            Assert.Empty(Engine.errors);
        }

        [Fact]
        public void HittersShockCannonDynamiteAndTheBombActOnBacteriaAndTheBombFreesItsTile()
        {
            Play.Start(null);
            _eMushRoomNUMBER[] deck = { _eMushRoomNUMBER.Head, _eMushRoomNUMBER.Lightning, _eMushRoomNUMBER.Cannon, _eMushRoomNUMBER.HeadCoin, _eMushRoomNUMBER.Bomb, _eMushRoomNUMBER.Coin };
            for (int i = 1; i < deck.Length; i++) PlayerPrefs.SetString("BattleDeck_" + i, ((int)deck[i]).ToString());
            StageTests.Enter("1_2");
            cHead head = Place<cHead>(0, 0);
            cLightning lightning = Place<cLightning>(2, 1);
            cCannon cannon = Place<cCannon>(4, 2);
            cHeadCoin headCoin = Place<cHeadCoin>(40, 3);
            cBomb bomb = Place<cBomb>(45, 4);
            cCoin coin = Place<cCoin>(8, 5);
            cBarteriaBase a = Barteria(new Vector3(0f, 4f)), b = Barteria(new Vector3(1f, 4f)), c = Barteria(new Vector3(2f, 4f));

            // Coin: once the game has started, a coin worth its value flies up from the pool.
            cMainGame._GetInst()._Start = true;
            Engine.Frame();
            Engine.Frame();
            cSkillCoin fired = Object.FindObjectOfType(typeof(cSkillCoin)) as cSkillCoin;
            Assert.Equal(coin.transform.position, fired.transform.position);
            Assert.Equal(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.Coin)._GetSkillValue(), fired.GetComponent<cBarteriaCoin>()._gold);
            Assert.True(fired.GetComponent<Rigidbody2D>().velocity.y > 0f);

            // Head: its skill value in damage and a push of 10, but nothing while sealed.
            Engine.SendMessage(head.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject, a.transform.position));
            Assert.Equal(200 - 15, a._nHp);
            Assert.Equal(10f, a._GetRigidbody().velocity.magnitude, 3);
            Engine.Frame();
            head._state = _eMushRoomState.Seal;
            Engine.Frame();
            Engine.SendMessage(head.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject, a.transform.position));
            Assert.Equal(200 - 15, a._nHp);

            // Lightning: a shock of its skill value, which the shocked one passes to the next it meets,
            // who takes its damage. Meeting one that carries a shock raises that one's count, not its
            // own; a shock at its second delivery ends there and passes on no more.
            Engine.SendMessage(lightning.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject, a.transform.position));
            Assert.Equal(200 - 15 - 15, a._nHp);
            Engine.Frame();
            GameObject spark = a.GetComponent<cSkillShock>()._effect;
            Engine.SendMessage(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject, b.transform.position));
            Assert.NotNull(b.GetComponent<cSkillShock>());
            Assert.Equal(new[] { 200 - 15 - 15, 200 - 15 }, new[] { a._nHp, b._nHp });
            Engine.SendMessage(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject, a.transform.position));
            Engine.SendMessage(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject, b.transform.position));
            Engine.Frame();
            Assert.NotNull(a.GetComponent<cSkillShock>());
            Assert.Null(b.GetComponent<cSkillShock>());
            Engine.SendMessage(a.gameObject, "OnCollisionEnter2D", new Collision2D(c.gameObject, c.transform.position));
            Engine.SendMessage(c.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject, b.transform.position));
            Assert.Null(b.GetComponent<cSkillShock>());
            Assert.Equal(200 - 15, b._nHp);

            // HeadCoin: twice the Head's value and a dynamite dropped above it.
            Engine.SendMessage(headCoin.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject, b.transform.position));
            Assert.Equal(200 - 15 - 30, b._nHp);
            Engine.Frame();
            cSkillBoom dynamite = Object.FindObjectOfType(typeof(cSkillBoom)) as cSkillBoom;
            Assert.Equal(headCoin, dynamite._headcoin);
            Assert.Equal(100f, dynamite._Damager);

            // Cannon: every 2 s a shot from the pool leaves its muzzle upward and hits for its value.
            Play.Wait(2f);
            GameObject shot = cSkill13Manager._GetInst().transform.GetChild(0).gameObject;
            Assert.True(shot.activeSelf);
            Assert.Equal(new Vector2(0f, 20f), shot.GetComponent<Rigidbody2D>().velocity);
            Engine.SendMessage(shot, "OnCollisionEnter2D", new Collision2D(b.gameObject, b.transform.position));
            Assert.Equal(200 - 15 - 30 - 20, b._nHp);
            Assert.False(shot.activeSelf);

            // Lightning again, once its shock is over: the effect it shows again ends with it.
            Engine.SendMessage(lightning.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject, a.transform.position));
            Play.Wait(0.1f);
            Assert.True(spark.activeSelf);
            Play.Wait(1.3f);
            Assert.False(spark.activeSelf);

            // Bomb: after 10 s it blasts bacteria around it with its value and frees its tile.
            Play.Wait(9f);
            Assert.Equal(eMAPSTATE.Enableplacement, Tile(45)._state);
            Assert.Null(Tile(45)._object);
            Assert.Equal(0, Tile(45).transform.childCount);
            Assert.False(bomb.gameObject.activeSelf);
            Assert.False(b.gameObject.activeSelf);
            Stage.TapTile(45);
            Assert.NotNull(Play.Find("CreateSlot"));

            // Coin: with every pooled coin out, its next shot (after its 15 s) fires nothing and it goes on.
            for (GameObject free = cSkillCoinManager._GetInst()._GetSkill(); free != null; free = cSkillCoinManager._GetInst()._GetSkill()) free.SetActive(true);
            Play.Wait(15f);
            Assert.Equal(_eMushRoomState.Delayiing, coin._state);

            // HeadCoin: a dynamite that went off (at its second bacterium) is the one dropped next.
            cBarteriaBase d = Barteria(new Vector3(3f, 4f));
            Engine.SendMessage(dynamite.gameObject, "OnCollisionEnter2D", new Collision2D(d.gameObject, d.transform.position));
            Engine.SendMessage(dynamite.gameObject, "OnCollisionEnter2D", new Collision2D(d.gameObject, d.transform.position));
            Play.Wait(0.1f);
            Assert.False(dynamite.gameObject.activeSelf);
            Engine.SendMessage(headCoin.gameObject, "OnCollisionEnter2D", new Collision2D(d.gameObject, d.transform.position));
            Play.Wait(0.1f);
            Assert.True(dynamite.gameObject.activeSelf && dynamite._GetRigidbody().velocity.y > 0f);
            Assert.Single(Engine.Objects(), go => go.GetComponent<cSkillBoom>() != null);
            Assert.Empty(Engine.errors);
        }
    }
}
