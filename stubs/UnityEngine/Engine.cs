// The engine stand-in's own driver: the player loop (frames), the lifecycle messages, coroutines,
// Instantiate, Destroy, scenes and registered prefabs. The host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> _destroyQueue = new List<Object>();
        private static readonly Dictionary<int, Action> _scenes = new Dictionary<int, Action>();
        private static readonly Dictionary<string, Func<GameObject>> _prefabBuilders = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static List<MonoBehaviour> _loadingAdded;
        private static int? _pendingScene;
        internal static int _buildingAsset;

        /// <summary>Build index of the scene placed last; -1 before any.</summary>
        public static int scene { get; private set; } = -1;
        public static int frameCount { get; private set; }
        /// <summary>The project's Resources folder, where data files (TextAsset) are read.</summary>
        public static string resourcesPath;
        /// <summary>The project's layer names (its settings), by layer index.</summary>
        public static readonly string[] layerNames = new string[32];
        /// <summary>Called after a scene is placed, with its build index.</summary>
        public static event Action<int> sceneLoaded;
        /// <summary>Exceptions that scripts threw; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        public static void RegisterScene(int buildIndex, Action place) { _scenes[buildIndex] = place; }

        /// <summary>A prefab for Resources.Load(path); it is built once, on first load.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build) { _prefabBuilders[path] = build; }

        /// <summary>Forgets every object, scene, prefab, the clock and the reported achievements; PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _objects.ToArray()) Kill(go);
            _objects.Clear();
            _behaviours.Clear();
            _destroyQueue.Clear();
            _scenes.Clear();
            _prefabBuilders.Clear();
            _prefabs.Clear();
            _pendingScene = null;
            sceneLoaded = null;
            errors.Clear();
            scene = -1;
            frameCount = 0;
            Time.time = 0f;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Input.Clear();
            Social.reported.Clear();
        }

        /// <summary>Places a scene now, as the engine does at start-up.</summary>
        public static void LoadNow(int buildIndex)
        {
            _pendingScene = buildIndex;
            LoadPending();
        }

        /// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, LateUpdate, then destroys and scene loads.</summary>
        public static void Frame()
        {
            frameCount++;
            // Each frame is exactly 1/60 s of game time, times the time scale, here; Unity's
            // deltaTime follows the real frame time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (!b._started && b._awoken && b.isActiveAndEnabled)
                {
                    b._started = true;
                    Send(b, "Start");
                }
            }
            // FixedUpdate runs once a frame here; Unity runs it on its own fixed step, zero or
            // more times a frame.
            Phase("FixedUpdate");
            Phase("Update");
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (b._destroyed || !b.gameObject.activeInHierarchy) continue;
                foreach (Coroutine c in b._coroutines.ToArray())
                {
                    if (!c._done && c._frame != frameCount && Time.time >= c._resumeAt) Step(b, c);
                }
            }
            Phase("LateUpdate");
            Input.Clear();
            Flush();
            LoadPending();
        }

        /// <summary>Runs frames for that much game time at 1/60 s a frame.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
        }

        /// <summary>Sends a message to every script on the object, by name, as the engine and NGUI do.</summary>
        public static void SendMessage(GameObject go, string message, params object[] args)
        {
            // A message no script takes is dropped silently here; Unity's GameObject.SendMessage
            // by default logs an error when there is no receiver.
            foreach (Component c in go.Components)
            {
                if (c is MonoBehaviour b && !b._destroyed) Send(b, message, args);
            }
        }

        /// <summary>The active scene objects, in creation order.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            foreach (GameObject go in _objects.ToArray())
            {
                if (!go._destroyed && go.activeInHierarchy) yield return go;
            }
        }

        /// <summary>Whether the object's enabled scripts have had their Start, which the engine runs before any contact.</summary>
        public static bool Started(GameObject go)
        {
            foreach (Component c in go.Components)
            {
                if (c is MonoBehaviour b && b.enabled && !b._started) return false;
            }
            return true;
        }

        private static void Phase(string message)
        {
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (b._started && b.isActiveAndEnabled) Send(b, message);
            }
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException, b.GetType().Name + "." + message);
            }
        }

        private static void Log(Exception e, string where)
        {
            errors.Add(e);
            string frame = (e.StackTrace ?? string.Empty).Split('\n')[0].Trim();
            Console.Error.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + " " + frame);
        }

        private static MethodInfo Find(Type type, string name, int argCount)
        {
            (Type, string, int) key = (type, name, argCount);
            if (_methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
                }
            }
            _methods[key] = found;
            return found;
        }

        internal static void Step(MonoBehaviour b, Coroutine c)
        {
            c._frame = frameCount;
            bool more;
            try
            {
                more = c._routine.MoveNext();
            }
            catch (Exception e)
            {
                Log(e, b.GetType().Name + " coroutine");
                more = false;
            }
            if (!more)
            {
                c._done = true;
                b._coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c._routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays here: any other yielded value, such as a nested coroutine
            // or IEnumerator, resumes next frame, whereas Unity waits for the nested coroutine to
            // finish.
            c._resumeAt = wait == null ? 0f : Time.time + wait._seconds;
        }

        internal static void Register(GameObject go)
        {
            if (!go._isAsset) _objects.Add(go);
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || c.gameObject._isAsset) return;
            _behaviours.Add(b);
            if (_loadingAdded != null) _loadingAdded.Add(b);
            else Wake(b);
        }

        private static void Wake(MonoBehaviour b)
        {
            if (b._destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b._awoken)
            {
                b._awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b._enableSent && !b._destroyed && b.gameObject.activeInHierarchy)
            {
                b._enableSent = true;
                Send(b, "OnEnable");
            }
        }

        private static void Sleep(MonoBehaviour b)
        {
            b.StopAllCoroutines();
            if (b._enableSent)
            {
                b._enableSent = false;
                Send(b, "OnDisable");
            }
        }

        internal static void ActivationChanged(GameObject go)
        {
            if (go._isAsset || _loadingAdded != null) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.Components)
            {
                if (c is MonoBehaviour b)
                {
                    if (active) Wake(b);
                    else Sleep(b);
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject._activeSelf) ActivationChanged(child.gameObject);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || b.gameObject._isAsset || _loadingAdded != null || !b._awoken) return;
            if (b.enabled) Wake(b);
            else if (b._enableSent)
            {
                b._enableSent = false;
                Send(b, "OnDisable");
            }
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in _objects)
            {
                if (go._destroyed || !go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) return go;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed || _destroyQueue.Contains(obj)) return;
            _destroyQueue.Add(obj);
        }

        private static void Flush()
        {
            while (_destroyQueue.Count > 0)
            {
                Object obj = _destroyQueue[0];
                _destroyQueue.RemoveAt(0);
                if (obj._destroyed) continue;
                if (obj is GameObject go) Kill(go);
                else if (obj is Component c) KillComponent(c);
            }
        }

        private static void Kill(GameObject go)
        {
            if (go._destroyed) return;
            foreach (Transform child in go.transform._children.ToArray()) Kill(child.gameObject);
            foreach (Component c in go.Components) KillComponent(c);
            go._destroyed = true;
            go.transform._SetParent(null);
            _objects.Remove(go);
        }

        private static void KillComponent(Component c)
        {
            if (c._destroyed) return;
            if (c is MonoBehaviour b)
            {
                Sleep(b);
                if (b._awoken) Send(b, "OnDestroy");
                _behaviours.Remove(b);
            }
            c._destroyed = true;
            if (!(c is Transform)) c.gameObject._components.Remove(c);
        }

        private static void LoadPending()
        {
            if (_pendingScene == null) return;
            int index = _pendingScene.Value;
            _pendingScene = null;
            foreach (GameObject go in _objects.ToArray())
            {
                if (go.transform.parent == null && !go._keep) Kill(go);
            }
            scene = index;
            if (_scenes.TryGetValue(index, out Action place)) Loading(place);
            sceneLoaded?.Invoke(index);
        }

        internal static void RequestScene(int buildIndex) { _pendingScene = buildIndex; }

        // Everything made inside comes alive together at the end, as a scene or a copy does.
        private static void Loading(Action make)
        {
            List<MonoBehaviour> outer = _loadingAdded;
            List<MonoBehaviour> added = new List<MonoBehaviour>();
            _loadingAdded = added;
            try
            {
                make();
            }
            finally
            {
                _loadingAdded = outer;
            }
            if (outer != null) outer.AddRange(added);
            else foreach (MonoBehaviour b in added) Wake(b);
        }

        internal static GameObject Prefab(string path)
        {
            if (_prefabs.TryGetValue(path, out GameObject go)) return go;
            if (!_prefabBuilders.TryGetValue(path, out Func<GameObject> build)) return null;
            go = Asset(build);
            _prefabs[path] = go;
            return go;
        }

        /// <summary>Builds a prefab: an asset, outside the scene, that comes alive only in its copies.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            _buildingAsset++;
            try
            {
                return build();
            }
            finally
            {
                _buildingAsset--;
            }
        }

        internal static Transform TransformOf(Object obj)
        {
            return obj is GameObject go ? go.transform : ((Component)obj).transform;
        }

        internal static Object Instantiate(Object original, Transform parent, Vector3? position)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Loading(() =>
            {
                copy = Copy(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                }
                if (parent != null) copy.transform._SetParent(parent);
                if (position != null) copy.transform.position = position.Value;
            });
            return map[original];
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go._activeSelf = source._activeSelf;
            map[source] = go;
            Transform t = go.transform;
            t.localPosition = source.transform.localPosition;
            t.localScale = source.transform.localScale;
            t.rotation = source.transform.rotation;
            map[source.transform] = t;
            foreach (Component c in source._components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType());
                Serialized(made);
                made._go = go;
                go._components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform._children)
            {
                Copy(child.gameObject, map).transform._SetParent(t);
            }
            foreach (Component c in go._components) Added(c);
            return go;
        }

        // As Unity's serializer leaves them: a script's public lists, arrays and serializable
        // objects are never null, but empty.
        internal static void Serialized(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                // Only public fields are filled here; Unity's serializer also fills private fields
                // marked SerializeField.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (f.IsInitOnly || f.GetValue(c) != null) continue;
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if ((ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                        || (ft.IsSerializable && !ft.IsAbstract && ft.IsClass && ft != typeof(string) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null))
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
            }
        }

        // Unity copies what it serializes: public fields of the scripts (and every field of the
        // engine's and NGUI's own components), with references inside the copy pointing into the copy.
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool isOwn = t.Assembly == typeof(Engine).Assembly;
                    // A game script's private fields are never copied here, even with
                    // SerializeField, which Unity does copy into the clone.
                    if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && !isOwn)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object value = CopyValue(f.GetValue(from), map);
                    if (value != Skip) f.SetValue(to, value);
                }
            }
            if (from is Behaviour fb) ((Behaviour)to)._SetEnabledQuiet(fb.enabled);
        }

        private static readonly object Skip = new object();

        private static object Shallow(object value, Dictionary<Object, Object> map)
        {
            object made = CopyValue(value, map);
            return made == Skip ? value : made;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType) return value;
            if (value is Array array)
            {
                Array made = Array.CreateInstance(vt.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) made.SetValue(Shallow(array.GetValue(i), map), i);
                return made;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)value) list.Add(Shallow(item, map));
                return list;
            }
            if ((vt.IsSerializable || vt.Assembly == typeof(Engine).Assembly) && vt.GetConstructor(Type.EmptyTypes) != null)
            {
                object made = Activator.CreateInstance(vt);
                foreach (FieldInfo f in vt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(made, Shallow(f.GetValue(value), map));
                }
                return made;
            }
            return Skip;
        }
    }
}
