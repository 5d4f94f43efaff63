// The prefabs that stage play loads from Resources: the six bars (Bar/...)
// and the bacteria (Monster/<kind>), with the HP, damage and skill of the institute's list.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Stage
    {
        /// <summary>
        /// Nothing is built here: each Bar and Monster call only hands Engine.RegisterPrefab a
        /// builder lambda under its path, and the objects are made when that lambda is invoked.
        /// </summary>
        private static void RegisterPrefabs()
        {
            Bar("Bar/NomalBar", typeof(cNomalBar));
            Bar("Bar/SpikyBar", typeof(cSpikyBar));
            Bar("Bar/SwordBar", typeof(cSwordBar));
            Bar("Bar/ElectricityBar", typeof(cLightningBar));
            Bar("Bar/DropletBar", typeof(cDropletBar));
            Bar("Bar/BatBar", typeof(cBatBar));

            // Pairs of HP and damage. The kind is normal_1 plus i, so the five pairs go to the
            // five enum values counting up from normal_1; for example, i = 2 gives 400 HP and -14
            // for normal_3.
            int[] normal = { 200, 10, 300, 12, 400, 14, 500, 16, 600, 18 };
            // Damage is passed negated, so the table's positive numbers become negative _Damager
            // values. Life below passes a positive 10, and gift passes 0.
            for (int i = 0; i < 5; i++) Monster(eBarteriaNUMBER.normal_1 + i, typeof(cBarteriaBase), normal[i * 2], -normal[i * 2 + 1]);
            // Triples of HP, damage and skill value; hide_4 (i = 3) gets 450 HP, -17 and skill 5.
            int[] hide = { 180, 8, 1, 270, 11, 2, 360, 14, 3, 450, 17, 5 };
            for (int i = 0; i < 4; i++) Monster(eBarteriaNUMBER.hide_1 + i, typeof(cBarteriaHide), hide[i * 3], -hide[i * 3 + 1], 5f, 10f, hide[i * 3 + 2]);
            int[] zombie = { 180, 14, 260, 16, 340, 18, 420, 20 };
            // The zombie skill grows with the level: 20, 40, 60, 80.
            for (int i = 0; i < 4; i++) Monster(eBarteriaNUMBER.zombie_1 + i, typeof(cBarteriaZombie), zombie[i * 2], -zombie[i * 2 + 1], 5f, 10f, 20f * (i + 1));
            int[] speed = { 150, 14, 250, 18, 400, 22 };
            // The speed level raises the speed: speed_1 moves at 6, speed_3 at 8 with 400 HP and
            // -22.
            for (int i = 0; i < 3; i++) Monster(eBarteriaNUMBER.speed_1 + i, typeof(cBarteriaSpeed), speed[i * 2], -speed[i * 2 + 1], 6f + i);
            // Medics get HP 200, 300 and 400, and skill 30, 60 and 90, all with -10 damage.
            for (int i = 0; i < 3; i++) Monster(eBarteriaNUMBER.medic_1 + i, typeof(cBarteriaMedic), 200 + 100 * i, -10, 5f, 10f, 30f * (i + 1));
            // A gold of 0 here and for life and gift, against the default of 10.
            Monster(eBarteriaNUMBER.rich, typeof(cBarteriaRich), 200, -1, 5f, 0f);
            Monster(eBarteriaNUMBER.life, typeof(cBarteriaBase), 150, 10, 5f, 0f);
            Monster(eBarteriaNUMBER.gift, typeof(cBarteriaBase), 150, 0, 5f, 0f);
            Monster(eBarteriaNUMBER.playeronkill, typeof(cBarteriaPlayerOnKill), 400, -100);
            Monster(eBarteriaNUMBER.arbiter, typeof(cBarteriaArbiter), 400, -20);
            Monster(eBarteriaNUMBER.allkill, typeof(cBarteriaAllKill), 100, -35);
            Monster(eBarteriaNUMBER.boom, typeof(cBarteriaBomb), 200, -15);
            Monster(eBarteriaNUMBER.splits, typeof(cBarteriaSplits), 300, -30);
            Monster(eBarteriaNUMBER.dawdler, typeof(cBarteriaDawdler), 300, 0, 1.5f);
            Monster(eBarteriaNUMBER.throwbody, typeof(cBarteriaThrow), 0, 0);
            Monster(eBarteriaNUMBER.Coin, typeof(cBarteriaCoin), 25, 0);
        }

        // Both bars and their touch areas (layer 8, off until the start) under one object; each
        // bar turns about its pivot by the wall, so its tip is at the middle.
        private static void Bar(string path, Type script)
        {
            Engine.RegisterPrefab(path, () =>
            {
                // Substring(4) drops the "Bar/" prefix, so "Bar/NomalBar" names the root
                // "NomalBar"; every path passed in must be longer than four characters.
                GameObject root = new GameObject(path.Substring(4));
                foreach (BARTYPE side in new[] { BARTYPE.LEFT, BARTYPE.RIGHT })
                {
                    float x = side == BARTYPE.LEFT ? -1f : 1f;
                    // Concatenating the enum gives its name, so the children are "LEFTBar" and
                    // "RIGHTBar".
                    GameObject bar = Scenes.Make(side + "Bar", root.transform);
                    bar.layer = LayerMask.NameToLayer("Ground_PlayerLayer");
                    // The bar's 2.8-wide box is centred at ±1.3. The left bar spans -2.7 to 0.1
                    // and the right bar spans -0.1 to 2.7, so the inner ends overlap by 0.2 at the
                    // centre.
                    bar.transform.localPosition = new Vector3(1.3f * x, -1.5f);
                    // At ±1.4 the pivot sits half the box width out, on the bar's outer end.
                    Scenes.Make("Pivot", bar.transform).transform.localPosition = new Vector3(1.4f * x, 0f);
                    bar.AddComponent<Rigidbody2D>();
                    bar.AddComponent<BoxCollider2D>().size = new Vector2(2.8f, 0.3f);
                    bar.AddComponent<AudioSource>();
                    // The cast throws InvalidCastException unless the script derives from
                    // cBarBase.
                    cBarBase barBase = (cBarBase)bar.AddComponent(script);
                    barBase._type = side;
                    // GetField finds only a public field; bars without _effect get no Effect
                    // child.
                    FieldInfo effect = script.GetField("_effect");
                    if (effect != null) effect.SetValue(barBase, Scenes.Make<Animator>("Effect", bar.transform));

                    GameObject touch = Scenes.Make(side + "Touch", root.transform);
                    touch.layer = 8;
                    // The 2.8 by 3.5 area below each bar spans x 0 to 2.8 on the right side and y
                    // -3.75 to -0.25.
                    touch.transform.localPosition = new Vector3(1.4f * x, -2f);
                    BoxCollider2D area = touch.AddComponent<BoxCollider2D>();
                    area.size = new Vector2(2.8f, 3.5f);
                    area.enabled = false;
                    touch.AddComponent<cBarTouch>()._bar = barBase;
                }
                return root;
            });
        }

        /// <summary>
        /// The prefab is keyed by the kind's name, such as "Monster/rich". The skill value is read
        /// only by the zombie, hide and medic branches.
        /// </summary>
        private static void Monster(eBarteriaNUMBER number, Type script, int hp, float damager, float speed = 5f, float gold = 10f, float skill = 0f)
        {
            Engine.RegisterPrefab("Monster/" + number, () =>
            {
                // The name given here is the enum name, which Barteria parses back into _number.
                cBarteriaBase barteria = Barteria(number.ToString(), script, hp, damager, speed, gold);
                Transform root = barteria.transform;
                // Only the first matching branch runs; kinds matching none, such as the normal
                // ones, keep just what Barteria built.
                if (barteria is cBarteriaZombie zombie)
                {
                    zombie._skillVlaue = skill;
                    zombie._effect = new GameObject("HealEffect");
                }
                else if (barteria is cBarteriaHide hide)
                {
                    hide._skillVlaue = skill;
                }
                else if (barteria is cBarteriaMedic medic)
                {
                    medic._skillVlaue = skill;
                }
                else if (barteria is cBarteriaAllKill allKill)
                {
                    allKill._AbsObject = new GameObject("LineBreak");
                }
                else if (barteria is cBarteriaArbiter)
                {
                    GameObject field = Scenes.Make("HideField", root);
                    // A 1.5 radius, five times the body's 0.3 collider.
                    field.AddComponent<CircleCollider2D>().radius = 1.5f;
                    field.AddComponent<cSkillArbiter>();
                }
                else if (barteria is cBarteriaSplits splits)
                {
                    splits._splits = Scenes.Make("Splits", root).transform;
                    // Three hidden children of 50 HP and -5 damage wait under Splits. Barteria
                    // parses their name "split" as an eBarteriaNUMBER, so that name must exist in
                    // the enum.
                    for (int i = 0; i < 3; i++)
                    {
                        cBarteriaBase split = Barteria("split", typeof(cBarteriaSplit), 50, -5f, 5f, 10f);
                        split.transform.parent = splits._splits;
                        split.gameObject.SetActive(false);
                    }
                }
                else if (barteria is cBarteriaCoin)
                {
                    // The coin that the coin mushroom fires and the rich bacterium drops.
                    barteria.gameObject.AddComponent<cSkillCoin>();
                }
                else if (barteria is cBarteriaThrow throwBody)
                {
                    throwBody._body = Scenes.Make("Body", root);
                    throwBody._point = Scenes.Make("Point", root);
                    throwBody._animator = Scenes.Make<Animator>("Effects", root);
                    // Effects 0 to 3 fill _attackeffect and effects 4 to 11 fill _bursteffect
                    // slots 0 to 7, so those arrays need at least 4 and 8 entries.
                    for (int i = 0; i < 12; i++)
                    {
                        GameObject effect = Scenes.Make("Effect" + i, throwBody._animator.transform);
                        if (i < 4) throwBody._attackeffect[i] = effect;
                        else throwBody._bursteffect[i - 4] = effect;
                    }
                }
                return barteria.gameObject;
            });
        }

        // The first child (the squash scales it) holds the sprites that cSkillHide and the arbiter
        // fade: the body, the face and the parts that the kind moves (its public Transforms), with
        // the shadow, which stays. Its own renderer, with no art, is the one cBarteriaSplit tints.
        private static cBarteriaBase Barteria(string name, Type script, int hp, float damager, float speed, float gold)
        {
            // Enum.Parse below throws ArgumentException when the name is not an eBarteriaNUMBER
            // name.
            GameObject go = new GameObject(name) { layer = LayerMask.NameToLayer("Ground_MonsterLayer") };
            Transform body = Scenes.Make<SpriteRenderer>("Sprites", go.transform).transform;
            Scenes.Make<SpriteRenderer>("Body", body);
            Scenes.Make<SpriteRenderer>("Face", body);
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<CircleCollider2D>().radius = 0.3f;
            go.AddComponent<AudioSource>();
            go.AddComponent<UnityEngine.Rendering.SortingGroup>();
            cBarteriaBase barteria = (cBarteriaBase)go.AddComponent(script);
            barteria._number = (eBarteriaNUMBER)Enum.Parse(typeof(eBarteriaNUMBER), name);
            barteria._nHp = hp;
            barteria._Damager = damager;
            barteria._speed = speed;
            barteria._gold = gold;
            // Type.GetFields returns public fields, inherited ones included. Each field of type
            // Transform gets a SpriteRenderer child of the same name under Sprites, and the field
            // is set to that child.
            foreach (FieldInfo field in script.GetFields())
            {
                // _splits is skipped because Monster fills it with its own Splits holder.
                if (field.FieldType != typeof(Transform) || field.Name == "_splits") continue;
                SpriteRenderer part = Scenes.Make<SpriteRenderer>(field.Name, body);
                // The shadow part alone goes on Shadow_Layer; the other parts keep the default
                // layer.
                if (field.Name == "_shadowTransform") part.gameObject.layer = LayerMask.NameToLayer("Shadow_Layer");
                field.SetValue(barteria, part.transform);
            }
            return barteria;
        }
    }
}
