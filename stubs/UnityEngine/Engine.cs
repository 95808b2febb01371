// Stand-in for Unity's player loop (not Unity itself): frames of a fixed 1/60 s of simulated
// time, scene loading, Start/Update calls, coroutines and prefab copies. The host registers the
// scenes with AddScene and drives the frames with Frame and Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static int pendingLevel = -1;
        internal static int frame;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static string sceneName => scenes[Application.loadedLevel].name;

        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        internal static void Load(int level) => pendingLevel = level;

        /// <summary>Takes the object and its children out of the scene: it is kept as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in go.tree)
                live.Remove(g);
            return go;
        }

        /// <summary>The live components of type T, in the order their objects were made.</summary>
        public static IEnumerable<T> FindAll<T>() => live.SelectMany(g => g.components.OfType<T>());

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            if (pendingLevel >= 0)
            {
                foreach (GameObject go in live.Where(g => !g.root.kept).ToList())
                {
                    go.destroyed = true;
                    live.Remove(go);
                }
                Application.loadedLevel = pendingLevel;
                pendingLevel = -1;
                scenes[Application.loadedLevel].build();
            }
            List<MonoBehaviour> starting;
            while ((starting = FindAll<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour behaviour in starting)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in FindAll<MonoBehaviour>().Where(b => b.started).ToList())
                Call(behaviour, "Update");
            foreach (Routine routine in routines.Where(r => r.due).ToList())
                routine.Step();
            Input.EndFrame();
        }

        /// <summary>Unity finds these messages by name and logs what they throw.</summary>
        static void Call(MonoBehaviour behaviour, string message)
        {
            try
            {
                behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator iterator) => new Routine { owner = owner, iterator = iterator }.Step();

        class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator iterator;
            float wakeTime;
            int wakeFrame;

            internal bool due => frame >= wakeFrame && Time.time >= wakeTime - 1e-4f;

            internal void Step()
            {
                bool more = false;
                try
                {
                    more = owner && iterator.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
                routines.Remove(this);
                if (!more)
                    return;
                if (iterator.Current is WaitForSeconds wait)
                    (wakeTime, wakeFrame) = (Time.time + wait.seconds, 0);
                else
                    (wakeTime, wakeFrame) = (0, frame + 1);
                routines.Add(this);
            }
        }

        internal static GameObject ObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        /// <summary>
        /// Copies the hierarchy with the same names and tags, then each component's public fields;
        /// references into the copied hierarchy point at the copy's parts, and each event gets its
        /// own listener list, whose listeners on copied components call the copies.
        /// </summary>
        internal static T Copy<T>(T original) where T : Object
        {
            var map = new Dictionary<object, object>();
            CopyTree(ObjectOf(original), null, map);
            foreach (var pair in map.Where(p => p.Key is Component))
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = field.GetValue(pair.Key);
                    if (value is UnityEvent e)
                        value = e.Copy(map);
                    else if (value != null && map.TryGetValue(value, out object copy))
                        value = copy;
                    field.SetValue(pair.Value, value);
                }
            return (T)map[original];
        }

        static void CopyTree(GameObject go, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(go.name, go.components.Select(c => c.GetType()).ToArray()) { tag = go.tag };
            map[go] = copy;
            for (int i = 0; i < go.components.Count; i++)
                map[go.components[i]] = copy.components[i];
            copy.transform.SetParent(parent);
            foreach (Transform child in go.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
        }
    }
}
