// Stand-in for the Unity player loop and the host side of the engine: the host (the example or a
// test) builds scenes, registers assets, answers the device and runs frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string activeScene = "Start";
        private static string pendingScene;

        /// <summary>Assets by asset path ("Assets/Resources/UI/Patch/Patch.prefab").</summary>
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Every call made on the device's Java side: object, method, arguments.</summary>
        public static readonly List<(string target, string method, object[] args)> AndroidCalls = new List<(string, string, object[])>();
        /// <summary>What the device answers a call that returns a value, by method name.</summary>
        public static readonly Dictionary<string, object> AndroidAnswers = new Dictionary<string, object>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;

        /// <summary>A new, empty engine: no objects, assets, prefs or log listeners; time at zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray()) go.destroyed = true;
            foreach (Component c in components.ToArray()) c.destroyed = true;
            foreach (Object asset in Assets.Values) asset.destroyed = true;
            gameObjects.Clear(); components.Clear(); coroutines.Clear(); Assets.Clear();
            AndroidCalls.Clear(); AndroidAnswers.Clear(); OpenedUrls.Clear();
            QuitRequested = false; pendingScene = null; activeScene = "Start";
            PlayerPrefs.DeleteAll();
            Application.ResetLog();
            SceneManagement.SceneManager.ResetEvents();
            Time.time = 0; Time.frameCount = 0;
        }

        /// <summary>A prefab as the engine deserialises it: outside every scene, sent no messages.</summary>
        public static GameObject NewPrefab(string name, params Type[] components)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.isAsset = true;
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>A child of a prefab, sent no messages either.</summary>
        public static GameObject NewChild(GameObject parent, string name, params Type[] components)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }

        public static void RunFrame()
        {
            Time.frameCount++;
            // Time.time grows by Time.deltaTime on each frame, not by wall-clock time as in Unity,
            // so the sleep in RunUntil does not move it.
            Time.time += Time.deltaTime;
            if (pendingScene != null) LoadPendingScene();
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start", null, false);
                }
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
                if (b.isActiveAndEnabled) Send(b, "Update", null, false);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
                if (c.startFrame != Time.frameCount && Ready(c) && !Step(c)) coroutines.Remove(c);
            }
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
                if (b.isActiveAndEnabled) Send(b, "LateUpdate", null, false);
        }

        /// <summary>Runs frames until the condition holds; false when maxFrames ran out first.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 5000, int sleepMs = 1)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame();
                if (sleepMs > 0) Thread.Sleep(sleepMs);
            }
            return condition();
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        private static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroy && !go.isAsset)
                    DestroyObject(go);
            activeScene = name;
            SceneManagement.SceneManager.RaiseLoaded(new Scene(name));
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a message as Unity does: private methods too, exceptions logged.</summary>
        internal static bool Send(Component c, string message, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null) return false;
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
                object result = m.Invoke(c, args);
                if (result is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        /// <summary>Runs a change, then sends Awake, OnEnable and OnDisable to what it woke or put to sleep.</summary>
        internal static void ChangeState(GameObject go, Action change)
        {
            Behaviour[] before = go.GetComponentsInChildren<Behaviour>(true).Where(b => b.awoken && b.isActiveAndEnabled).ToArray();
            change?.Invoke();
            foreach (Component c in go.GetComponentsInChildren<Component>(true))
            {
                if (!c.awoken && c.gameObject.Live)
                {
                    c.awoken = true;
                    if (c is MonoBehaviour) Send(c, "Awake", null, false);
                }
                if (!(c is Behaviour b) || c.destroyed) continue;
                bool now = b.isActiveAndEnabled, was = before.Contains(b);
                if (now && !was) Send(b, "OnEnable", null, false);
                if (!now && was)
                {
                    Send(b, "OnDisable", null, false);
                    if (!b.gameObject.Live) StopCoroutines(b as MonoBehaviour, null);
                }
            }
        }

        /// <summary>
        /// Removal happens at once, within this call, whereas Unity delays the destruction asked
        /// for through Object.Destroy until after the current Update loop.
        /// </summary>
        internal static void DestroyObject(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.transform.parentValue?.children.Remove(go.transform);
                gameObjects.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.isActiveAndEnabled) Send(b, "OnDisable", null, false);
            if (c.awoken && c is MonoBehaviour) Send(c, "OnDestroy", null, false);
            StopCoroutines(c as MonoBehaviour, null);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            components.Remove(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, methodName = name, startFrame = Time.frameCount };
            c.stack.Push(routine);
            coroutines.Add(c);
            if (!Step(c)) coroutines.Remove(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner && (name == null || c.methodName == name)) c.done = true;
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.waiting)
            {
                case WaitForSeconds _: return Time.time >= c.waitUntil;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation a: return a.isDone;
                case Coroutine other: return other.done;
                // Any other yielded value, null included, resumes in the next frame's coroutine
                // pass between Update and LateUpdate; Unity resumes WaitForEndOfFrame after
                // rendering and WaitForFixedUpdate after physics instead.
                default: return true;
            }
        }

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        private static bool Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) break;
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); break; }
                if (!moved) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.stack.Push(nested); continue; }
                c.waiting = y;
                if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                return true;
            }
            c.done = true;
            return false;
        }

        internal static void ReplaceTransform(GameObject go)
        {
            Transform old = go.transform;
            var rt = new RectTransform { m_LocalPosition = old.m_LocalPosition, m_LocalRotation = old.m_LocalRotation, m_LocalScale = old.m_LocalScale };
            rt.parentValue = old.parentValue;
            if (old.parentValue != null) old.parentValue.children[old.parentValue.children.IndexOf(old)] = rt;
            foreach (Transform child in old.children) { child.parentValue = rt; rt.children.Add(child); }
            go.components[go.components.IndexOf(old)] = rt;
            components.Remove(old);
            components.Add(rt);
            rt.gameObject = go;
            go.transform = rt;
        }

        /// <summary>Instantiate: copies the hierarchy, the engine's components whole, and scripts' public fields.</summary>
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            if (parent != null)
            {
                copy.transform.parentValue = parent;
                parent.children.Add(copy.transform);
            }
            copy.name = source.name + "(Clone)";
            ChangeState(copy, null);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.activeSelfValue = source.activeSelfValue;
            map[source] = go;
            CopyTransform(source.transform, go.transform);
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                gameObjects.Remove(childCopy);
                gameObjects.Add(childCopy);
                childCopy.transform.parentValue = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        private static void CopyTransform(Transform from, Transform to)
        {
            to.m_LocalPosition = from.m_LocalPosition; to.m_LocalRotation = from.m_LocalRotation; to.m_LocalScale = from.m_LocalScale;
            if (from is RectTransform a && to is RectTransform b)
            {
                b.anchorMin = a.anchorMin; b.anchorMax = a.anchorMax; b.pivot = a.pivot; b.sizeDelta = a.sizeDelta;
            }
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(EngineHost).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool declaredInEngine = f.DeclaringType.Assembly == typeof(EngineHost).Assembly;
                    // A public or [SerializeField] field is copied whatever its type, including
                    // types Unity does not serialise, such as dictionaries, and [NonSerialized] is
                    // not honoured as it is in Unity.
                    if (!engine && !declaredInEngine && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    if (f.DeclaringType == typeof(Behaviour)) continue;
                    object value = f.GetValue(from);
                    // A UnityEvent comes out as a new empty instance, whereas Unity's Instantiate
                    // copies its persistent listeners; other reference values such as lists or
                    // arrays stay shared with the source, while Unity's serialiser gives the copy
                    // its own.
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Events.UnityEventBase) value = Activator.CreateInstance(value.GetType());
                    f.SetValue(to, value);
                }
            typeof(Behaviour).GetField("m_enabled", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(to,
                from is Behaviour fb ? fb.enabled : true);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }
}
