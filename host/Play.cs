// The start of the game as the engine would run it: registers the scenes, places scene 0 and
// drives frames; taps and label reading are how the player and the tests act on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class Play
    {
        /// <summary>Starts the game from scene 0 on the save kept in that file (null: an empty store in memory).</summary>
        public static void Start(string saveFile, Action<int> sceneLoaded = null)
        {
            Relaunch();
            Engine.Reset();
            Engine.sceneLoaded += sceneLoaded;
            PlayerPrefs.file = saveFile;
            Engine.resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            Scenes.Register();
            Engine.LoadNow(0);
            Engine.Frame();
        }

        // A start is a new launch of the app: the statics of the game, of the ad library and of the
        // billing service begin anew.
        private static void Relaunch()
        {
            List<Type> types = new List<Type>(typeof(cRoot).Assembly.GetTypes());
            types.Add(typeof(GoogleMobileAds.Api.RewardBasedVideoAd));
            types.Add(typeof(UnityEngine.Purchasing.UnityPurchasing));
            foreach (Type type in types)
            {
                if (type.ContainsGenericParameters) continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.IsLiteral || field.IsInitOnly) continue;
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
        }

        /// <summary>A touch on the active object of that name, as NGUI sends it; false when there is none or its collider is off.</summary>
        public static bool Tap(string name)
        {
            GameObject target = Find(name);
            if (target == null) return false;
            BoxCollider box = target.GetComponent<BoxCollider>();
            BoxCollider2D box2D = target.GetComponent<BoxCollider2D>();
            if ((box != null && !box.enabled) || (box2D != null && !box2D.enabled)) return false;
            Engine.SendMessage(target, "OnClick");
            Engine.Frame();
            return true;
        }

        /// <summary>A finger on the screen at the active object of that name, for a frame (a raycast from there meets it); false when there is none.</summary>
        public static bool Press(string name)
        {
            GameObject target = Find(name);
            if (target == null) return false;
            Input.Press(target.transform.position);
            Engine.Frame();
            return true;
        }

        public static void Wait(float seconds) { Engine.Run(seconds); }

        /// <summary>A press of the phone's back key (Escape), seen during one frame.</summary>
        public static void Back()
        {
            Input.PressKey(KeyCode.Escape);
            Engine.Frame();
        }

        /// <summary>The text of the active labels, in the order they were placed.</summary>
        public static List<string> Labels()
        {
            List<string> texts = new List<string>();
            foreach (GameObject go in Engine.Objects())
            {
                UILabel label = go.GetComponent<UILabel>();
                if (label != null && !string.IsNullOrEmpty(label.text)) texts.Add(label.text);
            }
            return texts;
        }

        /// <summary>The active "!" marks (tagged ExcObj), each as PARENT/NAME for a press.</summary>
        public static List<string> Marks()
        {
            List<string> marks = new List<string>();
            foreach (GameObject go in Engine.Objects())
            {
                if (go.tag == "ExcObj") marks.Add(go.transform.parent.name + "/" + go.name);
            }
            return marks;
        }

        /// <summary>The active object of that name placed last; "PARENT/NAME" takes one below an object named PARENT.</summary>
        public static GameObject Find(string name)
        {
            int slash = name.LastIndexOf('/');
            string parent = slash < 0 ? null : name.Substring(0, slash);
            if (slash >= 0) name = name.Substring(slash + 1);
            GameObject found = null;
            foreach (GameObject go in Engine.Objects())
            {
                if (go.name != name) continue;
                Transform up = go.transform.parent;
                while (parent != null && up != null && up.name != parent) up = up.parent;
                if (parent == null || up != null) found = go;
            }
            return found;
        }
    }
}
