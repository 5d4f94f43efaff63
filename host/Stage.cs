// Scene 3, stage play: the game and its managers, the pipes, walls and village, the game UI
// (life, progress, start, clear, fail), and the prefabs it loads: the bars, the bacteria and the
// pooled effects. The board and the mushrooms are placed by PlaceBoard (Stage.Board.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static partial class Stage
    {
        /// <summary>The board (cMapManager tiles, the place menu) and the mushrooms' pools.</summary>
        static partial void PlaceBoard(cMainGame main, cTouchManager touch, cGameUIManager ui);

        /// <summary>
        /// Goes to a stage as the lobby does (cStage, then cInformationPopup's start): it also sets
        /// what the lobby sets before, the equipped bar and the life, if nothing did.
        /// </summary>
        public static void Enter(string stageName)
        {
            cRoot root = cRoot._GetInst();
            if (root._bar == null) root._bar = new cNormalInfomation();
            if (root._GetLife() == 0) root._SetLife(50);
            string[] numbers = stageName.Split('_');
            root._stageName = stageName;
            root._chapter = int.Parse(numbers[0]);
            root._stage = int.Parse(numbers[1]);
            root._loadScene = _eGameRule.GameScene;
            SceneManager.LoadScene(1);
        }

        /// <summary>A finger on the left or right bar's touch area for a frame.</summary>
        public static void Touch(BARTYPE side)
        {
            Input.Press(Play.Find(side + "Touch").transform.position);
            Engine.Frame();
        }

        // The physics is not simulated: these play it, as a test does, for every bacterium on the
        // field but one that a Sticky holds (it does not move).

        /// <summary>It meets each bar at its tip: a rising bar hits it.</summary>
        public static void Bump()
        {
            foreach (GameObject barteria in OnField().Where(go => !Held(go)))
            {
                foreach (cBarBase bar in new[] { cMainGame._GetInst()._gameTouchManager._leftbartouch._bar, cMainGame._GetInst()._gameTouchManager._rightbartouch._bar })
                {
                    barteria.transform.position = bar.transform.position * 2f - bar.transform.GetChild(0).position;
                    Engine.SendMessage(bar.gameObject, "OnCollisionEnter2D", new Collision2D(barteria, barteria.transform.position));
                    Engine.SendMessage(barteria, "OnCollisionEnter2D", new Collision2D(bar.gameObject, barteria.transform.position));
                }
            }
            Engine.Frame();
        }

        /// <summary>It falls into the village and is left there, below the field: a coin, which stays out, falls once.</summary>
        public static void Fall()
        {
            GameObject village = Play.Find("Village");
            foreach (GameObject barteria in OnField().Where(go => !Held(go)))
            {
                barteria.transform.position = village.transform.position;
                Engine.SendMessage(village, "OnTriggerEnter2D", barteria.GetComponent<Collider2D>());
            }
            Engine.Frame();
        }

        /// <summary>
        /// Each bacterium on the field: its kind, HP, where it is, its velocity (the fan and the
        /// wind change it), "held" while a Sticky freezes it, and the alpha of its body (cSkillHide fades it).
        /// </summary>
        public static List<string> Field()
        {
            List<string> rows = new List<string>();
            foreach (GameObject barteria in cMainGame._GetInst()._waveManager._Barterias)
            {
                Vector3 at = barteria.transform.position;
                Vector2 velocity = barteria.GetComponent<Rigidbody2D>().velocity;
                float alpha = barteria.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a;
                rows.Add(FormattableString.Invariant($"{barteria.name} hp {barteria.GetComponent<cBarteriaBase>()._nHp} at {at.x:0.##},{at.y:0.##} velocity {velocity.x:0.##},{velocity.y:0.##}{(Held(barteria) ? " held" : string.Empty)} alpha {alpha:0.##}"));
            }
            return rows;
        }

        // A body in FreezeAll: a Sticky holds it.
        private static bool Held(GameObject barteria)
        {
            return barteria.GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.FreezeAll;
        }

        /// <summary>
        /// Each bacterium in its own round, with a frame after it (in Unity two bacteria meet a
        /// mushroom in different frames), meets, one after the other, what else is in play: each
        /// placed mushroom and its parts, each shot in flight (a cannonball, a boomerang, a
        /// dynamite) and each bacterium's field (the arbiter's). It is placed at each, leaves it for
        /// the next, and stays at the last. Then it touches the bacteria after it, with the collision
        /// message both ways. One at 0 HP (it dies at its next frame) meets nothing more.
        /// </summary>
        public static void Meet()
        {
            float village = Play.Find("Village").transform.position.y;
            List<GameObject> field = OnField();
            List<GameObject> things = Engine.Objects().Where(go => Meets(go, village)).ToList();
            for (int i = 0; i < field.Count; i++)
            {
                GameObject barteria = field[i];
                if (!Alive(barteria)) continue;
                Vector2 from = barteria.transform.position;
                Rigidbody2D body = barteria.GetComponent<Rigidbody2D>();
                GameObject met = null;
                foreach (GameObject thing in things)
                {
                    if (!Alive(barteria)) break;
                    if (!Meets(thing, village)) continue;
                    if (met != null) Engine.SendMessage(met, "OnTriggerExit2D", barteria.GetComponent<Collider2D>());
                    met = thing;
                    barteria.transform.position = thing.transform.position;
                    Contact(thing, barteria);
                    Contact(barteria, thing);
                    // An effector pushes what is in its field: the wind's pulls it in, the fan's
                    // blows it up the field, away from the village.
                    PointEffector2D pull = thing.GetComponent<PointEffector2D>();
                    if (pull != null && pull.enabled) body.AddForce((from - (Vector2)thing.transform.position).normalized * pull.forceMagnitude);
                    AreaEffector2D blow = thing.GetComponent<AreaEffector2D>();
                    if (blow != null && blow.enabled) body.AddForce(Vector2.up * blow.forceMagnitude);
                }
                foreach (GameObject other in field.Skip(i + 1))
                {
                    if (!Alive(barteria)) break;
                    if (!Alive(other)) continue;
                    Engine.SendMessage(other, "OnCollisionEnter2D", new Collision2D(barteria, barteria.transform.position));
                    Engine.SendMessage(barteria, "OnCollisionEnter2D", new Collision2D(other, other.transform.position));
                }
                Engine.Frame();
            }
        }

        private static bool Alive(GameObject barteria)
        {
            return barteria.activeInHierarchy && barteria.GetComponent<cBarteriaBase>()._nHp > 0;
        }

        // Whether a collider is a trigger is not kept here: each side gets the collision and the
        // trigger messages, and its scripts answer the one they take.
        private static void Contact(GameObject one, GameObject other)
        {
            Engine.SendMessage(one, "OnCollisionEnter2D", new Collision2D(other, other.transform.position));
            Engine.SendMessage(one, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
            Engine.SendMessage(one, "OnTriggerStay2D", other.GetComponent<Collider2D>());
        }

        // What a bacterium meets: an active collider above the village that is not a bacterium,
        // a bar (bump), a wall, a board tile or a bar's touch area.
        private static bool Meets(GameObject go, float village)
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            return go.activeInHierarchy && collider != null && collider.enabled && go.transform.position.y > village
                && go.layer != LayerMask.NameToLayer("Ground_MonsterLayer") && go.layer != LayerMask.NameToLayer("Wall_Layer") && go.layer != 8 && go.layer != 12
                && go.GetComponent<cBarBase>() == null;
        }

        // The bacteria on the field, above the village (the waves', their splits, the coins), that
        // have had their Start: as in Unity, one just out of its pipe meets nothing before it.
        private static List<GameObject> OnField()
        {
            float village = Play.Find("Village").transform.position.y;
            return Engine.Objects().Where(go => go.layer == LayerMask.NameToLayer("Ground_MonsterLayer") && go.transform.position.y > village && Engine.Started(go)).ToList();
        }

        /// <summary>The prefabs that stage play loads from Resources: bars, bacteria, mushrooms and 1_1's tutorial.</summary>
        public static void Prefabs()
        {
            RegisterPrefabs();
            RegisterMushRooms();
            RegisterTutorial();
        }

        public static void Place()
        {
            Scenes.Make<Camera>("Main Camera").tag = "MainCamera";

            cMainGame main = Scenes.Make<cMainGame>("MainGame");
            main._TouchColliders = new System.Collections.Generic.List<BoxCollider2D>();
            main._spriteMaps = new SpriteRenderer[4];
            string[] maps = { "BackGround", "FenceLeft", "FenceRight", "FenceTop" };
            for (int i = 0; i < 4; i++) main._spriteMaps[i] = Scenes.Make<SpriteRenderer>(maps[i], main.transform);
            main._ManagerSound = Sound();
            main._gameTouchManager = Scenes.Make<cTouchManager>("TouchManager");
            main._mapManager = Scenes.Make<cMapManager>("MapManager");

            main._waveManager = Scenes.Make<cWaveManager>("WaveManager");
            for (int i = 0; i < 6; i++)
            {
                cPipe pipe = Scenes.Make<cPipe>("Pipe" + i, main._waveManager.transform);
                pipe.gameObject.AddComponent<Animator>();
                pipe.gameObject.AddComponent<AudioSource>();
                pipe.transform.position = new Vector3(-2.3f + 0.92f * i, 4.5f);
                main._waveManager._cPipe.Add(pipe);
            }

            cWasteBasketManager basket = Scenes.Make<cWasteBasketManager>("WasteBasket");
            basket._monsterList = new System.Collections.Generic.List<cBarteriaBase>();
            basket._characterList = new System.Collections.Generic.List<cCharacterObject>();
            cObjectPool pool = Scenes.Make<cObjectPool>("ObjectPool");
            foreach (string tag in new[] { "MonsterDamager1", "MonsterDamager2", "MonsterDamager3", "PlayerDamager1", "PlayerDamager2", "Boom", "lightning", "flame", "poison" })
            {
                pool._itemsToPool.Add(Effect(tag));
            }
            Scenes.Make<cAshPoolManager>("AshPool")._ashEffect = Effect("Ash");
            Scenes.Make<cSkillCoinManager>("CoinManager")._skillCoin = (GameObject)Resources.Load("Monster/Coin");
            Scenes.Make<cSkillHealingManager>("HealingPool")._skillEffect = Engine.Asset(() => Ends(new GameObject("Healing")));

            Wall("WallLeft", eWall.L, new Vector3(-2.9f, 0f), new Vector2(0.2f, 10f));
            Wall("WallRight", eWall.R, new Vector3(2.9f, 0f), new Vector2(0.2f, 10f));
            Wall("WallTop", eWall.D, new Vector3(0f, 5.1f), new Vector2(6f, 0.2f));
            cDestoryObject village = Scenes.Make<cDestoryObject>("Village");
            village.gameObject.AddComponent<AudioSource>();
            village.transform.position = new Vector3(0f, -5.2f);
            village.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(6f, 0.4f);
            village._clip = Clips("Village", 6);

            cGameUIManager ui = PlaceUI(main);
            PlaceBoard(main, main._gameTouchManager, ui);
        }

        private static cSoundManager Sound()
        {
            cSoundManager sound = Scenes.Make<cSoundManager>("SoundManager");
            sound.gameObject.AddComponent<AudioSource>();
            sound._bgmSource = Scenes.Make<AudioSource>("BGM", sound.transform);
            foreach (FieldInfo field in typeof(cSoundManager).GetFields())
            {
                if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, new AudioClip { name = field.Name });
            }
            sound._BGM = Clips("BGM", 5);
            sound._bacInPipeOut = Clips("BacInPipeOut", 4);
            sound._dieClip = Clips("BacDie", 2);
            return sound;
        }

        private static AudioClip[] Clips(string name, int count)
        {
            AudioClip[] clips = new AudioClip[count];
            for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
            return clips;
        }

        private static void Wall(string name, eWall side, Vector3 position, Vector2 size)
        {
            cWall wall = Scenes.Make<cWall>(name);
            wall._ewall = side;
            wall.gameObject.layer = LayerMask.NameToLayer("Wall_Layer");
            wall.transform.position = position;
            wall.gameObject.AddComponent<BoxCollider2D>().size = size;
        }

        // A pooled effect, which plays a sound. A one-shot one (a splat, a boom, the ash) ends at
        // its art's animation (cEffect.AniEnd); the poison, the flame and the lightning are turned
        // off by their skill, and the poison and the flame that a bacterium carries go back through cHint.
        private static GameObject Effect(string tag)
        {
            return Engine.Asset(() =>
            {
                GameObject go = new GameObject(tag) { tag = tag, layer = LayerMask.NameToLayer("Effect_Layer") };
                go.AddComponent<AudioSource>();
                if (tag == "poison" || tag == "flame") go.AddComponent<cHint>();
                if (tag == "poison" || tag == "flame" || tag == "lightning") go.AddComponent<cEffect>();
                else Ends(go);
                return go;
            });
        }

        // The one-shot effect's animation, which ends it half a second after each time it is shown.
        private static GameObject Ends(GameObject effect)
        {
            effect.AddComponent<cEffect>();
            ClipEvent clip = effect.AddComponent<ClipEvent>();
            clip._length = 0.5f;
            clip._event = "AniEnd";
            return effect;
        }

        private static cGameUIManager PlaceUI(cMainGame main)
        {
            cGameUIManager ui = Scenes.Make<cGameUIManager>("UI Root");
            Scenes.Make<Camera>("UICamera", ui.transform).gameObject.AddComponent<UICamera>();

            ui._GamePlayerUI = Scenes.Make("PlayerUI", ui.transform);
            Transform play = ui._GamePlayerUI.transform;
            ui._spritelife = Scenes.Make<UISprite>("LifeBar", play).gameObject.AddComponent<TweenFill>();
            ui._LifeLabel = Scenes.Make<UILabel>("Life", play);
            ui._LabelLevel = Scenes.Make<UILabel>("StageLevel", play);
            ui._uiProgression = Scenes.Make<cProGression>("Progression", play);
            ui._uiProgression._tweenfill = Scenes.Make<UISprite>("Gauge", ui._uiProgression.transform).gameObject.AddComponent<TweenFill>();
            ui._uiProgression._background = ui._uiProgression.transform;
            ui._uiProgression._waveIconobj = Engine.Asset(() => new GameObject("WaveIcon"));
            Scenes.Button("Option", play, ui, "_Button_Option");
            ui._StartButton = Scenes.Make("Start", play);
            ui._StartButton.AddComponent<BoxCollider>();
            EventDelegate.Add(ui._StartButton.AddComponent<UIButton>().onClick, new EventDelegate(main, "_GameStart", ui._StartButton));

            ui._GameStartUI = Scenes.Make<cGameStart>("ReadySetGo", ui.transform);
            ui._GameStartUI.gameObject.AddComponent<Animator>();
            ui._GameStartUI.gameObject.AddComponent<AudioSource>();
            ui._GameStartUI.gameObject.AddComponent<StartClip>();
            ui._GameStartUI.gameObject.SetActive(false);

            GameObject clear = Scenes.Make("ClearUI", ui.transform);
            cGameClear gameClear = clear.AddComponent<cGameClear>();
            gameClear._BackGround = Scenes.Make("BackGround", clear.transform);
            gameClear._listclearObj = Rewards(clear.transform);
            Scenes.Button("Next", clear.transform, ui, "_NextButton");
            Scenes.Button("Home", clear.transform, ui, "_HomeButton");
            Scenes.Button("Restart", clear.transform, ui, "_ReStartButton");
            ui._GameClearUI = clear;

            GameObject fail = Scenes.Make("FailUI", ui.transform);
            cGmaeFail gameFail = fail.AddComponent<cGmaeFail>();
            gameFail._listclearObj = Rewards(fail.transform);
            gameFail._Spritecontinue = Scenes.Button("Continue", fail.transform, ui, "_ContinueButton").AddComponent<UISprite>();
            Scenes.Button("Home", fail.transform, ui, "_HomeButton");
            Scenes.Button("Restart", fail.transform, ui, "_ReStartButton");
            ui._GameFailUI = fail;

            ui._WarningUI = Engine.Asset(() => new GameObject("Warning"));
            ui._FinalUI = Engine.Asset(() => new GameObject("Final"));
            ui._ObjClearEffect = Scenes.Make("ClearEffect", ui.transform);
            ui._ObjDieEffect = Scenes.Make("DieEffect", ui.transform);
            ui._ObjCoinEffect = Scenes.Make("CoinEffect", ui.transform);
            ui._ObjHeartEffect = Scenes.Make("HeartEffect", ui.transform);
            foreach (GameObject go in new[] { clear, fail, ui._ObjClearEffect, ui._ObjDieEffect, ui._ObjCoinEffect, ui._ObjHeartEffect }) go.SetActive(false);
            return ui;
        }

        // The gold line, the clear reward and the perfect reward of the clear and fail screens.
        private static System.Collections.Generic.List<cClearObject> Rewards(Transform parent)
        {
            System.Collections.Generic.List<cClearObject> list = new System.Collections.Generic.List<cClearObject>();
            for (int i = 0; i < 3; i++)
            {
                cClearObject reward = Scenes.Make<cClearObject>("Reward" + i, parent);
                reward._icon = Scenes.Make<UISprite>("Icon", reward.transform);
                reward._labelCount = Scenes.Make<UILabel>("Count", reward.transform);
                reward._objcheck = Scenes.Make("Check", reward.transform);
                reward._objcheck.SetActive(false);
                list.Add(reward);
            }
            return list;
        }
    }
}
