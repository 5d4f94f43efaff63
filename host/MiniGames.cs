// Scenes 4 and 5, the mini games: the game and its UI, the start animation, the walls and the way
// out of the field, with the prefabs that the round brings in; bump and fall play their contacts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static class MiniGames
    {
        // Scene 4: falling stars bring in balls; a ball through the way out ends the round.
        public static void PlaceBall()
        {
            cBallGame game = Scenes.Make<cBallGame>("BallGame");
            game._soundManager = Sound();
            game._ui = Scenes.Make<cBallGameUI>("BallGameUI");
            Ui(game._ui.transform, out game._ui._Clear, out game._ui._CleartimeLabel, out game._ui._TimeIcon, out game._ui._processbar,
                out game._ui._LabelTime, out game._ui._onegold, out game._ui._oneLabel, out game._ui._TwoLabel, out game._ui._ThreeKin);
            game._ui._animatorStart = Start("_GameStart");
            Scenes.Button("Home", game._ui._Clear.transform, game._ui, "_HomeButtom");
            Scenes.Button("Option", game._ui.transform, game._ui, "_Button_Option");
            game._fallingStar = Engine.Asset(() =>
            {
                cFallingStar star = Scenes.Make<cFallingStar>("FallingStar");
                star._tweenpos = star.gameObject.AddComponent<TweenPosition>();
                star._tweenpos.duration = 1f;
                star._tweenpos.enabled = false;
                EventDelegate.Add(star._tweenpos.onFinished, new EventDelegate(star, "_TweenEnd"));
                star._smoke = Scenes.Make("Smoke", star.transform);
                return star.gameObject;
            });
            game._ball = Engine.Asset(() =>
            {
                GameObject ball = Body("Ball", "MiniGame_Layer");
                ball.GetComponent<Rigidbody2D>().simulated = false;
                ball.AddComponent<cBall>();
                return ball;
            });
            game._warning = Engine.Asset(() => Scenes.Make("Warning"));
            game._effect = Engine.Asset(() => Scenes.Make("LandingEffect"));
            Field<cBallGameOut>();
            // The blocks in the field that bounce the balls.
            GameObject block = Scenes.Make<cBlockObject>("Block").gameObject;
            block.AddComponent<Animator>();
            block.AddComponent<BoxCollider2D>().size = new Vector2(1f, 0.4f);
            block.transform.position = new Vector3(-1f, -1f);
            GameObject pusher = Scenes.Make<cPushBall>("PushBall").gameObject;
            pusher.AddComponent<CircleCollider2D>().radius = 0.4f;
            pusher.transform.position = new Vector3(1f, 1f);
        }

        // The physics is not simulated: these play it for the balls in play (a ball of the ball
        // game once its star lets it go, the defence ball).

        /// <summary>Each ball meets what stands in the field: the blocks bounce it, the balloons burst.</summary>
        public static void Bump()
        {
            foreach (GameObject ball in Balls())
            {
                foreach (GameObject go in Engine.Objects())
                {
                    if (go.GetComponent<cBlockObject>() == null && go.GetComponent<cPushBall>() == null && go.GetComponent<cBarteriaAir>() == null) continue;
                    Engine.SendMessage(go, "OnCollisionEnter2D", new Collision2D(ball, go.transform.position));
                    Engine.SendMessage(ball, "OnCollisionEnter2D", new Collision2D(go, go.transform.position));
                }
            }
            Engine.Frame();
        }

        /// <summary>Each ball leaves the field through the way out.</summary>
        public static void Fall()
        {
            foreach (GameObject ball in Balls()) Engine.SendMessage(Play.Find("Out"), "OnTriggerEnter2D", ball.GetComponent<Collider2D>());
            Engine.Frame();
        }

        private static List<GameObject> Balls()
        {
            return Engine.Objects().Where(go => (go.GetComponent<cBall>() != null || go.GetComponent<cDefenceBall>() != null) && go.GetComponent<Collider2D>().enabled).ToList();
        }

        // Scene 5: balloons (air bacteria) rise; the defence ball bursts them and ends the round
        // when it leaves the field.
        public static void PlaceDefence()
        {
            cDefenceGame game = Scenes.Make<cDefenceGame>("DefenceGame");
            Sound();
            game._ui = Scenes.Make<cDefenceGameUI>("DefenceGameUI");
            Ui(game._ui.transform, out game._ui._Clear, out game._ui._CleartimeLabel, out game._ui._TimeIcon, out game._ui._processbar,
                out game._ui._LabelTime, out game._ui._onegold, out game._ui._oneLabel, out game._ui._TwoLabel, out game._ui._ThreeKin);
            game._ui._anistart = Start("_DefenceStart");
            Scenes.Button("Home", game._ui._Clear.transform, game._ui, "_HomeButtom");
            Scenes.Button("Option", game._ui.transform, game._ui, "_Button_Option");
            Scenes.Make<cWasteBasketManager>("WasteBasket");
            // The bursts of the balloons, tinted by their kind.
            Scenes.Make<cObjectPool>("ObjectPool")._itemsToPool.Add(Engine.Asset(() =>
            {
                cSpriteRenders burst = Scenes.Make<cSpriteRenders>("Air_boom");
                burst.tag = "Air_boom";
                burst._render.Add(Scenes.Make<SpriteRenderer>("Burst", burst.transform));
                return burst.gameObject;
            }));
            game._airList = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                eBarteriaNUMBER number = eBarteriaNUMBER.air_1 + i;
                game._airList[i] = Engine.Asset(() =>
                {
                    GameObject air = Body(number.ToString(), "Ground_MonsterLayer");
                    air.AddComponent<cBarteriaAir>()._number = number;
                    return air;
                });
            }
            Body("DefenceBall", "MiniGame_Layer").AddComponent<cDefenceBall>();
            Field<cDefenceBallOut>();
        }

        private static GameObject Body(string name, string layer)
        {
            GameObject body = Scenes.Make(name);
            body.layer = LayerMask.NameToLayer(layer);
            body.AddComponent<CircleCollider2D>();
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<AudioSource>();
            return body;
        }

        private static cSoundManager Sound()
        {
            cSoundManager sound = Scenes.Make<cSoundManager>("SoundManager");
            sound.gameObject.AddComponent<AudioSource>();
            sound._bgmSource = Scenes.Make<AudioSource>("BGM", sound.transform);
            sound._BGM = Clips("BGM", 5);
            sound._bacInPipeOut = Clips("BacInPipeOut", 4);
            sound._Bac_Coll = new AudioClip { name = "Bac_Coll" };
            return sound;
        }

        private static AudioClip[] Clips(string name, int count)
        {
            AudioClip[] clips = new AudioClip[count];
            for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
            return clips;
        }

        // The ready-set-go animation that plays as the scene opens; its event starts the round.
        private static Animator Start(string startEvent)
        {
            GameObject start = Scenes.Make("GameStart");
            start.AddComponent<cGameStart>();
            ClipEvent clip = start.AddComponent<ClipEvent>();
            clip._length = 3f;
            clip._event = startEvent;
            return start.AddComponent<Animator>();
        }

        // The time bar, and the clear screen (off until the round ends) with the time and the reward.
        private static void Ui(Transform ui, out GameObject clear, out UILabel clearTime, out UISprite timeIcon, out UISprite bar, out UILabel time,
            out UISprite oneGold, out UILabel one, out UILabel two, out UISprite threeKind)
        {
            timeIcon = Scenes.Make<UISprite>("TimeIcon", ui);
            bar = Scenes.Make<UISprite>("TimeBar", ui);
            time = Scenes.Make<UILabel>("Time", ui);
            clear = Scenes.Make("Clear", ui);
            clearTime = Scenes.Make<UILabel>("ClearTime", clear.transform);
            oneGold = Scenes.Make<UISprite>("RewardGold", clear.transform);
            one = Scenes.Make<UILabel>("RewardGoldLabel", clear.transform);
            two = Scenes.Make<UILabel>("RewardRubyLabel", clear.transform);
            threeKind = Scenes.Make<UISprite>("RewardKind", clear.transform);
            clear.SetActive(false);
        }

        // The main camera, the walls the balls bounce off and the way out at the bottom.
        private static void Field<TOut>() where TOut : Component
        {
            Scenes.Make<Camera>("Main Camera").tag = "MainCamera";
            foreach (eWall side in new[] { eWall.L, eWall.R })
            {
                cWall wall = Scenes.Make<cWall>("Wall" + side);
                wall._ewall = side;
                wall.gameObject.layer = LayerMask.NameToLayer("Wall_Layer");
            }
            Scenes.Make<TOut>("Out");
        }
    }
}
