// Stand-in for Unity's engine (not Unity's code): the scene list, the frame loop and the messages
// Unity sends to scripts (Awake, Start, FixedUpdate, Update, LateUpdate, OnGUI, coroutines,
// Invoke, SendMessage). The host (host/) and the tests drive it; Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static bool quit;
        public static int frameCount, loads;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static int pendingScene = -1;

        /// <summary>Forgets every object, scene, resource and saved value read, as a fresh start of the program.</summary>
        public static void Reset()
        {
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); resources.Clear(); doomed.Clear();
            scenes.Clear(); quit = false; frameCount = loads = 0; pendingScene = -1;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0.02f;
            Input.Reset(); GUI.Reset(); PlayerPrefs.Reset(); Application.loadedLevelName = "";
        }

        /// <summary>Makes the resources with <paramref name="resourcesBuild"/>, then loads scene 0.</summary>
        public static void Boot(Action resourcesBuild)
        {
            building = true;
            resourcesBuild();
            building = false;
            LoadNow(0);
        }

        public static void Log(string line) => Out.WriteLine(line);

        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => Live();

        internal static void Register(GameObject go) => objects.Add(go);
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed).ToList();

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (!building && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy) Awake(b);
        }

        internal static void RegisterResource(string name, Object asset)
        {
            if (asset is GameObject prefab)
                foreach (GameObject go in Tree(prefab))
                {
                    go.isPrefab = true;
                    objects.Remove(go);
                    behaviours.RemoveAll(b => b.gameObject == go);
                }
            resources[name] = asset;
        }

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static void Wake(GameObject go)
        {
            if (building || go.isPrefab) return;
            foreach (GameObject g in Tree(go).Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        static bool Call(MonoBehaviour b, string name, object value = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            return true;
        }

        internal static void Send(GameObject go, string name, object value, bool needsReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) received |= Call(b, name, value);
            if (!received && needsReceiver) Debug.LogError($"SendMessage {name} has no receiver!");
        }

        /// <summary>A physics message (OnTriggerStay, OnCollisionEnter, …) to every script of <paramref name="go"/>.</summary>
        public static void SendPhysics(GameObject go, string name, object other) => Send(go, name, other, false);

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy;

        static void CallAll(string name)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (Runs(b)) Call(b, name);
        }

        /// <summary>One frame: Start where due, FixedUpdate and the host's physics messages, Update,
        /// coroutines and Invoke, LateUpdate, OnGUI, then the end of the frame.</summary>
        public static void Frame(Action physics = null)
        {
            frameCount++;
            // Each frame advances time by exactly 0.02 seconds scaled by timeScale, and
            // FixedUpdate runs once per frame whenever time runs. Unity measures the real frame
            // time and runs FixedUpdate zero or more times a frame at its fixed step.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            for (bool more = true; more;)
            {
                more = false;
                foreach (MonoBehaviour b in behaviours.ToList())
                    if (b.awoken && !b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                    {
                        b.started = more = true;
                        Call(b, "Start");
                    }
            }
            if (Time.timeScale > 0)
            {
                CallAll("FixedUpdate");
                physics?.Invoke();
            }
            CallAll("Update");
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (frameCount >= co.resumeFrame && Time.time >= co.resumeAt) co.Step();
            }
            foreach (var inv in invokes.ToList())
                if (inv.owner.destroyed) invokes.Remove(inv);
                else if (Time.time >= inv.at) { invokes.Remove(inv); Call(inv.owner, inv.method); }
            CallAll("LateUpdate");
            GUI.Reset();
            CallAll("OnGUI");
            foreach (Object o in doomed.ToList()) Kill(o);
            doomed.Clear();
            if (pendingScene >= 0) LoadNow(pendingScene);
            Input.EndFrame();
        }

        internal static void Destroy(Object o) => doomed.Add(o);

        static void Kill(Object o)
        {
            if (o is GameObject go)
            {
                foreach (GameObject g in Tree(go).ToList())
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                    objects.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void RequestScene(int index) => pendingScene = index;

        static void LoadNow(int index)
        {
            pendingScene = -1;
            loads++;
            foreach (GameObject go in objects.ToList()) Kill(go);
            coroutines.Clear(); invokes.Clear(); doomed.Clear();
            Application.loadedLevelName = scenes[index].name;
            Log("scene " + scenes[index].name);
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
        }

        /// <summary>Object.Instantiate: copies the object with its children and components; references
        /// to parts of the original inside the copy point at the copied parts.</summary>
        internal static GameObject Clone(GameObject original)
        {
            bool wasBuilding = building;
            building = true;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            // This copies every instance field declared between the component's own type and
            // Component, private ones included, except fields on MonoBehaviour. Unity's
            // Instantiate copies only serialized fields and leaves the others at their initial
            // values.
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            foreach (Component c in map.Values.OfType<Component>()) Added(c);
            building = wasBuilding;
            Wake(copy);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var result = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) result.SetValue(Remap(a.GetValue(i), map), i);
                return result;
            }
            // Only arrays of engine objects get a new array. Any other reference, such as a float
            // array or a List, is shared by the original and the copy, whereas Unity gives the
            // copy its own serialized arrays and lists.
            return value;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            go.tag = source.tag;
            go.SetActive(source.activeSelf);
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
    }
}
