// Stand-in for the Unity engine: the part that the engine itself plays. A host (the example, a test)
// builds objects, then runs frames here and delivers collisions and clicks. There is no rendering,
// physics, audio output or animation playback: time is simulated and nothing moves by itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static bool running;
        internal static double now;
        static int frame;
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<GameObject, GameObject>> contacts = new List<KeyValuePair<GameObject, GameObject>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Empties the scene and sets time back to 0, for a new run.</summary>
        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            running = false;
            now = 0;
            frame = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Input.pressed = false;
            Application.openedURLs.Clear();
            Application.quitRequested = false;
            SceneManager.Reset();
            EventSystem.current = null;
        }

        /// <summary>A prefab: a template that the host fills and the game instantiates.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.template = true;
            return go;
        }

        /// <summary>One frame: Awake of the objects built so far (first frame only), Start, FixedUpdate
        /// and Update, then due Invokes and coroutine steps, then the frame's Destroys.</summary>
        public static void Frame(float step = 1f / 60f)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            if (!running)
            {
                running = true;
                foreach (GameObject go in scene.ToArray())
                {
                    AwakeTree(go);
                }
            }
            List<Component> all = new List<Component>();
            foreach (GameObject go in scene.ToArray())
            {
                all.AddRange(go.components);
            }
            foreach (Component c in all)
            {
                if (Runs(c) && !c.started)
                {
                    c.started = true;
                    Call(c, "Start", null);
                }
            }
            foreach (Component c in all)
            {
                if (Runs(c) && c.started)
                {
                    // FixedUpdate runs exactly once a frame here, with that frame's step. Unity
                    // runs it on its own fixed timestep, which can mean zero or several calls in
                    // one frame.
                    Call(c, "FixedUpdate", null);
                }
            }
            foreach (Component c in all)
            {
                if (Runs(c) && c.started)
                {
                    Call(c, "Update", null);
                }
            }
            now += Time.deltaTime;
            RunInvokes();
            foreach (Coroutine co in coroutines.ToArray())
            {
                // A coroutine stops here only when its owner is destroyed. Unity also stops it
                // when the owner's GameObject is deactivated, whereas this stub keeps stepping it.
                if (co.owner.destroyed)
                {
                    coroutines.Remove(co);
                }
                else if (co.frame < frame && Ready(co))
                {
                    Step(co);
                }
            }
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (d.Value <= now)
                {
                    destroys.Remove(d);
                    Kill(d.Key);
                }
            }
            if (SceneManager.EndLoad())
            {
                foreach (GameObject go in scene.ToArray())
                {
                    if (go.live)
                    {
                        Kill(go);
                    }
                }
            }
            EndContacts();
        }

        /// <summary>Frames of the given step until that many seconds have passed.</summary>
        public static void Run(float seconds, float step = 1f / 60f)
        {
            double end = now + seconds - 1e-6;
            while (now < end)
            {
                Frame(step);
            }
        }

        /// <summary>A contact between two objects that each have an enabled collider:
        /// OnCollisionEnter2D on both, each told of the other. It lasts until Separate.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            // Only enabled colliders are checked here; positions and rigidbodies play no part. In
            // Unity a 2D contact comes from the physics step, and OnCollisionEnter2D needs a
            // Rigidbody2D on at least one of the two objects.
            if (Solid(a) && Solid(b))
            {
                contacts.Add(new KeyValuePair<GameObject, GameObject>(a, b));
                a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
            }
        }

        /// <summary>The end of a contact: OnCollisionExit2D on both.</summary>
        public static void Separate(GameObject a, GameObject b)
        {
            if (contacts.Remove(new KeyValuePair<GameObject, GameObject>(a, b)) || contacts.Remove(new KeyValuePair<GameObject, GameObject>(b, a)))
            {
                a.SendMessage("OnCollisionExit2D", new Collision2D(b));
                b.SendMessage("OnCollisionExit2D", new Collision2D(a));
            }
        }

        /// <summary>A contact whose object is destroyed or whose collider is disabled ends: the other
        /// side gets OnCollisionExit2D, as the engine's 2D physics calls back on disable.</summary>
        static void EndContacts()
        {
            foreach (KeyValuePair<GameObject, GameObject> c in contacts.ToArray())
            {
                bool a = Solid(c.Key);
                bool b = Solid(c.Value);
                if (!a || !b)
                {
                    contacts.Remove(c);
                    if (a)
                    {
                        c.Key.SendMessage("OnCollisionExit2D", new Collision2D(c.Value));
                    }
                    if (b)
                    {
                        c.Value.SendMessage("OnCollisionExit2D", new Collision2D(c.Key));
                    }
                }
            }
        }

        /// <summary>A click: the button is selected in the EventSystem, then its onClick runs.</summary>
        public static void Click(Button button)
        {
            if (EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(button.gameObject);
            }
            button.onClick.Invoke();
        }

        static bool Solid(GameObject go)
        {
            if (go.destroyed)
            {
                return false;
            }
            foreach (Component c in go.components)
            {
                if (c is Collider2D && ((Collider2D)c).enabled)
                {
                    return true;
                }
            }
            return false;
        }

        static bool Runs(Component c)
        {
            return !c.destroyed && c.awoken && c.gameObject.live && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!running || !go.live || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Awake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                AwakeTree(child.gameObject);
            }
        }

        internal static void Awake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake", null);
            }
        }

        /// <summary>Calls a message method found by name, as the engine does, private ones included.
        /// Returns false when the component has no such method.</summary>
        internal static bool Call(Component c, string name, object arg)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), name);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = c.GetType(); t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Members))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Pending { owner = owner, method = method, at = now + delay });
        }

        static void RunInvokes()
        {
            while (true)
            {
                Pending next = null;
                foreach (Pending p in invokes)
                {
                    if (p.at <= now && (next == null || p.at < next.at))
                    {
                        next = p;
                    }
                }
                if (next == null)
                {
                    return;
                }
                invokes.Remove(next);
                if (!next.owner.destroyed && !Call(next.owner, next.method, null))
                {
                    Debug.Log("Trying to Invoke method: " + next.owner.GetType().Name + "." + next.method + " couldn't be called.");
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.frame = frame;
            if (!co.routine.MoveNext())
            {
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            WaitForSeconds seconds = co.wait as WaitForSeconds;
            if (seconds != null)
            {
                co.resumeAt = now + seconds.seconds;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.wait is WaitForSeconds)
            {
                return now >= co.resumeAt - 1e-6;
            }
            WWW www = co.wait as WWW;
            return www == null || www.isDone;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj != null)
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, now + delay));
            }
        }

        static void Kill(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Kill(child.gameObject);
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                scene.Remove(go);
            }
            else
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
            }
        }

        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object o in map.Values)
            {
                if (o is Component && !(o is Transform))
                {
                    Remap((Component)o, map);
                }
            }
            // AwakeTree does nothing before the first Frame, so a clone made then gets Awake only
            // when that frame runs. Unity calls Awake on an active instantiated object during
            // Instantiate itself.
            AwakeTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component k = (Component)c.ShallowCopy();
                    k.gameObject = go;
                    k.awoken = false;
                    k.started = false;
                    go.components.Add(k);
                    map[c] = k;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        /// <summary>Points the clone's references into the original at the clone's parts, and gives it
        /// its own copies of lists and tables.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    object value = f.GetValue(c);
                    Object target;
                    if (value is Object && map.TryGetValue((Object)value, out target))
                    {
                        f.SetValue(c, target);
                    }
                    else if (value is IList && f.FieldType.IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in (IList)value)
                        {
                            copy.Add(e is Object && map.TryGetValue((Object)e, out target) ? target : e);
                        }
                        f.SetValue(c, copy);
                    }
                    else if (value is IDictionary)
                    {
                        IDictionary copy = (IDictionary)Activator.CreateInstance(f.FieldType);
                        foreach (DictionaryEntry e in (IDictionary)value)
                        {
                            copy[e.Key] = e.Value;
                        }
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }
}
