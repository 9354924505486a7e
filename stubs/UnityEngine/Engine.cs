// A plain stand-in for the Unity engine: the player loop. Engine is the one host-only class (scene
// registry, frame step, input feed); the rest holds the scene, Instantiate, coroutines and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double Eps = 1e-5;
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static string pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> timedDestroys = new List<(Object, double)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        // One frame of 1/50 s.
        public static void Frame()
        {
            frame++;
            Application.isLoadingLevel = false;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject go in all.ToArray())
                    if (go.transform.parentT == null && !go.keep)
                        DestroyNow(go);
                Application.isLoadingLevel = true;
                Application.loadedLevelName = name;
                scenes[name]();
            }

            // Awake and Start run here only for components found at this point of a frame, so a
            // component added mid-frame gets Awake on the next Frame; Unity calls Awake as soon as
            // the component is added to an active object.
            List<MonoBehaviour> behaviours = Active<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake", null);
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }

            // Every frame advances a fixed 0.02 scaled seconds, whereas Unity's deltaTime in
            // Update follows the real frame time.
            Time.now += 0.02 * Time.timeScale;
            float dt = Time.deltaTime;
            Call("Update");

            foreach (Coroutine c in coroutines.ToArray())
            {
                // Only a destroyed owner ends a coroutine here; Unity also stops coroutines when
                // the owner's GameObject is deactivated.
                if (!c.owner)
                    coroutines.Remove(c);
                else if (c.lastFrame < frame && Time.now + Eps >= c.resumeAt)
                    Step(c);
            }

            foreach (AI.NavMeshAgent agent in Active<AI.NavMeshAgent>())
                if (agent.enabled && !agent.destroyed)
                    agent.Move(dt);
            foreach (Rigidbody rb in Active<Rigidbody>())
                if (!rb.isKinematic && !rb.destroyed)
                    rb.transform.position += rb.velocity * dt;
            foreach (Animation anim in Active<Animation>())
                if (anim.enabled)
                    anim.Advance(dt);
            Contacts();
            Call("LateUpdate");
            Call("OnGUI");

            var due = timedDestroys.FindAll(d => Time.now + Eps >= d.due);
            timedDestroys.RemoveAll(d => Time.now + Eps >= d.due);
            foreach (var d in due)
                DestroyNow(d.obj);

            Input.keys.Clear();
            Input.buttons.Clear();
            Input.touchList.Clear();
        }

        public static void PressKey(KeyCode k) => Input.keys.Add(k);
        public static void PressButton(string name) => Input.buttons.Add(name);
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void AddTouch(Vector2 position, TouchPhase phase) => Input.touchList.Add(new Touch { position = position, phase = phase });

        public static void AddState(Animator animator, string state, Action<Animator> action) => animator.states[state] = action;
        public static AnimationClip Clip(string name, float length, bool loop) => new AnimationClip { name = name, length = length, loop = loop };

        // Every live object, parents before their children, in creation order.
        public static IEnumerable<GameObject> Objects
        {
            get
            {
                var list = new List<GameObject>();
                foreach (GameObject go in all)
                    if (go.transform.parentT == null)
                        AddTree(go, list);
                return list;
            }
        }

        static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
                AddTree(child.gameObject, list);
        }

        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.prefs.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();

        public static void Reset()
        {
            foreach (GameObject go in all.ToArray())
                if (go.transform.parentT == null)
                    DestroyNow(go);
            all.Clear();
            pendingScene = null;
            timedDestroys.Clear();
            coroutines.Clear();
            contacts.Clear();
            PlayerPrefs.prefs.Clear();
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.axes.Clear();
            Input.touchList.Clear();
            Time.now = 0;
            Time.timeScale = 1f;
            AudioListener.pause = false;
            QuitRequested = false;
            Application.loadedLevelName = "";
            Application.isLoadingLevel = false;
        }

        // ---- objects ----

        internal static void ScheduleDestroy(Object obj, float t) => timedDestroys.Add((obj, Time.now + t));

        /// <summary>
        /// Sends no OnDisable or OnDestroy, which Unity calls on scripts it destroys.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                if (go.transform.parentT != null)
                    go.transform.parentT.children.Remove(go.transform);
                foreach (Component c in go.components)
                    c.destroyed = true;
                go.destroyed = true;
                all.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                    return;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
                obj.destroyed = true;
        }

        internal static List<T> Active<T>()
        {
            var list = new List<T>();
            foreach (GameObject go in all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t)
                            list.Add(t);
            return list;
        }

        internal static List<Collider> ActiveColliders() => Active<Collider>().FindAll(c => c.enabled);

        // Instantiate: the whole hierarchy, fields copied and re-pointed at the clones.
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                go.transform.parentT = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Copies every instance field, private ones included; Unity's Instantiate copies only
            // serialized fields and leaves the others as the new instance initialises them.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(flags))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            to.Cloned();
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object c) ? c : o;
            return value;
        }

        // ---- messages and coroutines ----

        static void Call(string message)
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                    Send(b, message, null);
        }

        static void Send(MonoBehaviour b, string message, object arg)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                // With an argument, exactly one parameter is required, so a parameterless
                // OnCollisionEnter is never called here, though Unity allows that parameter to be
                // left out.
                int count = arg == null ? 0 : 1;
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(flags).FirstOrDefault(x => x.Name == message && x.GetParameters().Length == count);
                methods[key] = m;
            }
            if (m == null)
                return;
            try
            {
                m.Invoke(b, arg == null ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e) => Console.Out.WriteLine(e.GetType().Name + ": " + e.Message);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = frame;
            try
            {
                if (!c.routine.MoveNext())
                    coroutines.Remove(c);
                else
                    c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            }
            catch (Exception e)
            {
                Report(e);
                coroutines.Remove(c);
            }
        }

        // ---- triggers and collisions ----

        static void Contacts()
        {
            // Only OnTriggerEnter, OnTriggerExit and OnCollisionEnter come from these overlap
            // checks; Unity also sends the Stay messages and OnCollisionExit.
            List<Collider> colliders = ActiveColliders();
            List<Rigidbody> bodies = colliders.ConvertAll(c => c.GetComponentInParent<Rigidbody>());
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb || !Overlap(a, b))
                        continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b)))
                        entered.Add((a, b));
                }
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && Eligible(a) && Eligible(b) && (a.isTrigger || b.isTrigger))
                {
                    Message(a.gameObject, "OnTriggerExit", b);
                    Message(b.gameObject, "OnTriggerExit", a);
                }
            contacts = now;
            foreach (var (a, b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Message(a.gameObject, "OnTriggerEnter", b);
                    Message(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Collision ab = Hit(a, b), ba = Hit(b, a);
                    Message(a.gameObject, "OnCollisionEnter", ab);
                    Message(b.gameObject, "OnCollisionEnter", ba);
                }
            }
        }

        static bool Eligible(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        static Collision Hit(Collider self, Collider other)
        {
            Rigidbody rs = self.GetComponentInParent<Rigidbody>(), ro = other.GetComponentInParent<Rigidbody>();
            Vector3 vs = rs != null ? rs.velocity : Vector3.zero, vo = ro != null ? ro.velocity : Vector3.zero;
            return new Collision { relativeVelocity = vo - vs };
        }

        static void Message(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed)
                    Send(b, message, arg);
        }
    }
}
