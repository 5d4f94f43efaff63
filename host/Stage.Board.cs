// Stage play's board: the 6 x 8 tiles (layer 12) under cMapManager, the place and remove menu
// with a choice for each of the 8 battle deck slots, the cannonball pool, and the mushroom
// prefabs (Players/prefabs/unit_NN_0L, one for each card and look) with the parts each unit's
// script reads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Stage
    {
        /// <summary>Where tile i sits: columns left to right, rows from the top, above the bars.</summary>
        public static Vector3 TilePosition(int i) { return new Vector3(-1.5f + 0.6f * (i % 6), 3f - 0.4f * (i / 6)); }

        /// <summary>A finger on that tile for a frame.</summary>
        public static void TapTile(int i)
        {
            // The finger is seen during the frame that follows. For example, tile 7 sits in column
            // 7 % 6 = 1 and row 7 / 6 = 1, so TilePosition puts it at (-1.5 + 0.6, 3 - 0.4) =
            // (-0.9, 2.6); tile 47 lands at (1.5, 0.2), the bottom right.
            Input.Press(TilePosition(i));
            Engine.Frame();
        }

        static partial void PlaceBoard(cMainGame main, cTouchManager touch, cGameUIManager ui)
        {
            // Forty-eight tiles make 6 columns by 8 rows. Each collider is 0.6 by 0.4, the same as
            // the spacing in TilePosition, so neighbouring tiles touch without overlapping.
            for (int i = 0; i < 48; i++)
            {
                cMap map = Scenes.Make<cMap>("Tile" + i, main._mapManager.transform);
                // Layer 12 marks board tiles. Meet skips this layer by number, so bacteria never
                // meet a tile.
                map.gameObject.layer = 12;
                map.transform.position = TilePosition(i);
                map.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.4f);
                map._state = eMAPSTATE.Enableplacement;
                // _mapList gets the tiles in index order, so entry i in the list is tile i.
                main._mapManager._mapList.Add(map);
            }

            // The touch manager reaches the place and remove menu through _notslotManager, so it
            // has to be set before any tile is tapped.
            cNotUISlotManager menu = Scenes.Make<cNotUISlotManager>("SlotMenu", ui.transform);
            touch._notslotManager = menu;
            menu._CreateSlot = Scenes.Make("CreateSlot", menu.transform);
            // There is one slot for each of the 8 battle deck slots. Each slot knows its index and
            // holds a reference back to the menu that owns it.
            for (int i = 0; i < 8; i++)
            {
                cUISlot slot = Scenes.Make<cUISlot>("Slot" + i, menu._CreateSlot.transform);
                slot.gameObject.AddComponent<BoxCollider>();
                slot._index = i;
                slot._manager = menu;
                slot._sprite = Scenes.Make<UISprite>("Icon", slot.transform);
                slot._LabelInstall = Scenes.Make<UILabel>("Install", slot.transform);
                menu._uiSlotList.Add(slot);
            }
            menu._DeleteSlot = Scenes.Button("DeleteSlot", menu.transform, menu, "_DeleteButton");
            // The place and remove halves both start hidden; tapping a tile is what opens them.
            menu._CreateSlot.SetActive(false);
            menu._DeleteSlot.SetActive(false);

            // Engine.Asset builds the cannonball when the pool asks for it. ObjectLayer lets Meet
            // treat it as a shot in flight rather than as a bacterium or a wall.
            Scenes.Make<cSkill13Manager>("CannonballPool")._Skill13Object = Engine.Asset(() =>
            {
                GameObject ball = new GameObject("Cannonball") { layer = LayerMask.NameToLayer("ObjectLayer") };
                ball.AddComponent<Rigidbody2D>();
                ball.AddComponent<CircleCollider2D>().radius = 0.1f;
                ball.AddComponent<cSkill13>();
                return ball;
            });
        }

        // The unit number of each card's art, in the order of _eMushRoomNUMBER.
        private static readonly Type[] _units =
        {
            typeof(cHead), typeof(cPipeMushRoom), typeof(cWind), typeof(cSpin), typeof(cSticky), typeof(cBomb), typeof(cSting), typeof(cDroplet),
            typeof(cLightning), typeof(cCannon), typeof(cFan), typeof(cCoin), typeof(cHeadCoin), typeof(cWindSpiky),
            typeof(cLightnings), typeof(cPoison), typeof(cFlame), typeof(cBoomerang),
        };
        /// <summary>
        /// This array runs parallel to _units: entry n is the art number for the card at position
        /// n. Both arrays must keep 18 entries in the order of _eMushRoomNUMBER.
        /// </summary>
        private static readonly int[] _art = { 1, 2, 3, 4, 5, 6, 7, 8, 11, 13, 15, 16, 18, 19, 20, 21, 22, 23 };

        private static void RegisterMushRooms()
        {
            for (int n = 0; n < _units.Length; n++)
            {
                // Four looks for each of the 18 cards register 72 prefab paths in total.
                for (int look = 1; look <= 4; look++)
                {
                    // For example, n = 9 is cCannon with art 13, so look 2 gives "unit_13_02".
                    string name = string.Format("unit_{0:00}_0{1}", _art[n], look);
                    // name, script and number are declared inside the loop body. Each lambda
                    // therefore captures that iteration's values and not the shared loop counters.
                    Type script = _units[n];
                    _eMushRoomNUMBER number = (_eMushRoomNUMBER)n;
                    Engine.RegisterPrefab("Players/prefabs/" + name, () => MushRoom(name, script, number));
                }
            }
        }

        private static GameObject MushRoom(string name, Type script, _eMushRoomNUMBER number)
        {
            GameObject go = new GameObject(name) { layer = LayerMask.NameToLayer("Ground_PlayerLayer") };
            Transform root = go.transform;
            go.AddComponent<Animator>();
            go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
            go.AddComponent<CircleCollider2D>().radius = 0.3f;
            // Every type in _units has to derive from cCharacterObject, or this cast throws when
            // the prefab is built.
            cCharacterObject unit = (cCharacterObject)go.AddComponent(script);
            unit._number = number;
            // cPipeMushRoom, cSpin, cSticky, cSting and cCoin match no case below, so they get
            // only the common parts: animator, sound, collider and number.
            switch (unit)
            {
                case cHead head:
                    head._bouncePower = 10f;
                    break;
                case cLightning lightning:
                    lightning._bouncePower = 10f;
                    break;
                case cDroplet droplet:
                    droplet._bouncePower = 10f;
                    break;
                case cBomb bomb:
                    bomb._head = Scenes.Make<SpriteRenderer>("Head", root);
                    break;
                case cWind wind:
                    wind._Gravity = Effector(root);
                    wind._Wind = Hidden("Wind", root);
                    break;
                case cWindSpiky windSpiky:
                    windSpiky._Gravity = Effector(root);
                    windSpiky._Wind = Hidden("Wind", root);
                    windSpiky._clip = new[] { new AudioClip { name = "Wind" }, new AudioClip { name = "Pulse" } };
                    break;
                case cFan fan:
                    // The fan's effector sits on the unit itself, and that body already has a
                    // collider. Meet pushes a bacterium upward only while the fan has enabled it.
                    go.AddComponent<AreaEffector2D>().enabled = false;
                    fan._effect = Hidden("Wind", root);
                    break;
                case cLightnings:
                    // The tall capsule, 0.6 by 3, gives this unit a column-shaped reach above and
                    // below it.
                    go.AddComponent<CapsuleCollider2D>().size = new Vector2(0.6f, 3f);
                    break;
                case cCannon cannon:
                    // Two muzzles, firing at once up and down (the card's text).
                    cannon._CannonTransform = new List<cCannonPosition>();
                    foreach (Vector2 way in new[] { Vector2.up, Vector2.down })
                    {
                        cCannonPosition muzzle = Scenes.Make<cCannonPosition>("Muzzle", root);
                        // The muzzles sit 0.3 above and 0.3 below the centre, and _vector stores
                        // the direction each one fires.
                        muzzle.transform.localPosition = way * 0.3f;
                        muzzle._vector = way;
                        cannon._CannonTransform.Add(muzzle);
                    }
                    break;
                case cHeadCoin headCoin:
                    headCoin._respawnedTrans = Scenes.Make("Respawn", root).transform;
                    headCoin._respawnedTrans.localPosition = new Vector3(0f, 0.4f);
                    headCoin._clip = new[] { new AudioClip { name = "Hit" }, new AudioClip { name = "Drop" } };
                    // Each HeadCoin prefab gets its own dynamite, built at the moment the prefab
                    // is made.
                    headCoin._bombBarteria = Dynamite();
                    break;
                case cPoison poison:
                    poison._objneedle = Scenes.Make<cPoisonNeedle>("Needle", root);
                    poison._objneedle._poison = poison;
                    poison._objneedle._effect = Scenes.Make("NeedleEffect", poison._objneedle.transform);
                    poison._objneedle.gameObject.AddComponent<Rigidbody2D>();
                    poison._objneedle.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
                    // The needle is built inactive. Meet only counts active colliders, so nothing
                    // meets it until it is shown.
                    poison._objneedle.gameObject.SetActive(false);
                    break;
                case cFlame flame:
                    flame._collider = Hidden("FlameBox", root);
                    flame._collider.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1.5f);
                    flame._collider.AddComponent<cFlameBox>()._flame = flame;
                    break;
                case cBoomerang boomerang:
                    boomerang._hari = Scenes.Make("Held", root);
                    cBoomerangObject thrown = Scenes.Make<cBoomerangObject>("Boomerang", root);
                    thrown._boomerang = boomerang;
                    // Its flight: down, back up and home, each leg a ping-pong of the tween.
                    TweenPosition flight = thrown.gameObject.AddComponent<TweenPosition>();
                    flight.style = UITweener.Style.PingPong;
                    flight.duration = 2f;
                    thrown.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
                    // The thrown boomerang starts inactive; _hari is the part the unit holds.
                    thrown.gameObject.SetActive(false);
                    boomerang._boomerang = thrown.gameObject;
                    break;
            }
            return go;
        }

        // The pull of the wind units: an effector on a trigger around the unit.
        private static PointEffector2D Effector(Transform root)
        {
            // The trigger has a radius of 1.5. The effector starts disabled, and Meet applies its
            // pull only once the unit enables it.
            GameObject field = Scenes.Make("Gravity", root);
            field.AddComponent<CircleCollider2D>().radius = 1.5f;
            PointEffector2D effector = field.AddComponent<PointEffector2D>();
            effector.enabled = false;
            return effector;
        }

        private static GameObject Hidden(string name, Transform root)
        {
            // A part made inactive is skipped by Meet, which needs activeInHierarchy, until the
            // unit's own script turns it on.
            GameObject go = Scenes.Make(name, root);
            go.SetActive(false);
            return go;
        }

        // HeadCoin's dynamite, a friendly creature made as the bacteria are.
        private static GameObject Dynamite()
        {
            cBarteriaBase dynamite = Barteria(eBarteriaNUMBER.NULL.ToString(), typeof(cSkillBoom), 100, 0f, 5f, 0f);
            dynamite.name = "Dynamite";
            // A shot, not a bacterium: the village turns it off and gives it back to its HeadCoin.
            dynamite.gameObject.layer = LayerMask.NameToLayer("ObjectLayer");
            // The caller receives the GameObject, and it is stored as HeadCoin's _bombBarteria.
            return dynamite.gameObject;
        }
    }
}
