// The engine's player loop, as the stand-in runs it: the host and the tests call RunFrame, which
// advances Time by a fixed step and makes the lifecycle calls the engine makes (Start, Update,
// Invoke, coroutines, LateUpdate, OnGUI, then the destroys that fall due). A script's exception is logged
// and the loop goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Seconds of game time a frame.</summary>
        public const float FrameStep = 0.05f;

        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();

        private class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float rate;
        }

        /// <summary>Runs one frame.</summary>
        public static void RunFrame()
        {
            // Game time moves by the fixed 0.05 s step each frame, whatever real time has passed.
            // In Unity, Time.deltaTime follows the real length of each frame.
            Time.Advance(FrameStep);

            List<MonoBehaviour> toStart;
            while ((toStart = s_Behaviours.FindAll(b => !b.m_Started && Runs(b))).Count > 0)
            {
                foreach (MonoBehaviour b in toStart)
                {
                    if (b.m_Started || !Runs(b))
                        continue;
                    b.m_Started = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null)
                        StartCoroutine(b, routine);
                }
            }

            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_Started && Runs(b))
                    Call(b, "Update");

            foreach (InvokeEntry entry in s_Invokes.ToArray())
            {
                if (entry.owner.m_Destroyed)
                {
                    s_Invokes.Remove(entry);
                    continue;
                }
                if (entry.due > Time.time + 0.0001f || !entry.owner.gameObject.activeInHierarchy || !s_Invokes.Contains(entry))
                    continue;
                if (entry.rate < 0f)
                    s_Invokes.Remove(entry);
                else
                    entry.due += Math.Max(entry.rate, FrameStep);
                InvokeByName(entry.owner, entry.method, null);
            }

            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || !s_Coroutines.Contains(c))
                    continue;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy)
                {
                    Stop(c);
                    continue;
                }
                Coroutine inner = c.m_Waiting as Coroutine;
                if ((inner != null && !inner.m_Done) || c.m_ResumeAt > Time.time + 0.0001f)
                    continue;
                Step(c);
            }

            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_Started && Runs(b))
                    Call(b, "LateUpdate");

            GUILayout.BeginPass();
            // OnGUI is called once a frame here, in a single pass. Unity calls it several times a
            // frame, once for each GUI event, such as layout and repaint.
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_Started && Runs(b))
                    Call(b, "OnGUI");
            GUILayout.EndPass();

            foreach (KeyValuePair<Object, float> pending in s_Destroys.ToArray())
            {
                if (pending.Value <= Time.time + 0.0001f)
                {
                    s_Destroys.Remove(pending);
                    DestroyNow(pending.Key);
                }
            }
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            Input.EndFrame();
        }

        /// <summary>Destroys every object in the scene and starts the clock again (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject root in s_Roots.ToArray())
                DestroyNow(root);
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            Time.Reset();
        }

        /// <summary>The objects at the top of the scene.</summary>
        public static GameObject[] Roots() { return s_Roots.ToArray(); }

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
                s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

        private static bool Runs(MonoBehaviour b) { return !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Awake, then OnEnable, for a script that has become active.</summary>
        internal static void Awaken(Component component)
        {
            MonoBehaviour b = component as MonoBehaviour;
            if (b == null || b.m_Awoken)
                return;
            b.m_Awoken = true;
            s_Behaviours.Add(b);
            Call(b, "Awake");
            if (Runs(b))
                Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject member in tree)
            {
                foreach (Component c in member.m_Components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.m_Destroyed || member.activeInHierarchy != active)
                        continue;
                    if (active && !b.m_Awoken)
                        Awaken(b);
                    else if (active && b.enabled)
                        Call(b, "OnEnable");
                    else if (!active && b.m_Awoken && b.enabled)
                    {
                        StopCoroutines(b);
                        Call(b, "OnDisable");
                    }
                }
            }
        }

        /// <summary>The object and its descendants whose own active flag is set.</summary>
        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf)
                    Collect(child.gameObject, tree);
        }

        internal static void EnabledChanged(MonoBehaviour b, bool enabled)
        {
            if (!b.m_Awoken)
                Awaken(b);
            else
                Call(b, enabled ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if ((object)obj != null)
                s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                // Destroying a Transform is ignored here without any message. Unity also keeps the
                // Transform, but it logs an error.
                if (component is Transform)
                    return;
                Retire(component);
                component.gameObject.m_Components.Remove(component);
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            CollectAll(go, tree);
            foreach (GameObject member in tree)
                foreach (Component c in member.m_Components.ToArray())
                    Retire(c);
            foreach (GameObject member in tree)
                member.m_Destroyed = true;
            if (go.transform.m_Parent != null)
                go.transform.m_Parent.m_Children.Remove(go.transform);
            go.transform.m_Parent = null;
            s_Roots.Remove(go);
        }

        internal static void CollectAll(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.m_Children.ToArray())
                CollectAll(child.gameObject, tree);
        }

        private static void Retire(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.m_Awoken && !b.m_Destroyed)
            {
                if (Runs(b))
                    Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            if (b != null)
            {
                StopCoroutines(b);
                CancelInvokes(b, null);
            }
            c.m_Destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                Stop(c);
                return;
            }
            object current = c.m_Routine.Current;
            c.m_Waiting = null;
            // A yielded value that is not WaitForSeconds, a Coroutine or an IEnumerator, null
            // included, resumes on the next frame. By then a full FrameStep (0.05 s) has passed,
            // which is more than the half step set here. Unity gives other yield instructions,
            // such as WaitForEndOfFrame, their own timing.
            c.m_ResumeAt = Time.time + FrameStep / 2;
            if (current is WaitForSeconds)
                c.m_ResumeAt = Time.time + ((WaitForSeconds)current).m_Seconds;
            else if (current is Coroutine)
                c.m_Waiting = current;
            else if (current is IEnumerator)
                c.m_Waiting = StartCoroutine(c.m_Owner, (IEnumerator)current);
        }

        private static void Stop(Coroutine c)
        {
            c.m_Done = true;
            s_Coroutines.Remove(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.m_Owner == owner)
                    Stop(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + delay, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(e => e.owner == owner && (method == null || e.method == method));
        }

        /// <summary>A lifecycle call: the script's method of that name without arguments, if it has one.</summary>
        private static object Call(MonoBehaviour b, string method)
        {
            MethodInfo[] methods = Methods(b.GetType(), method);
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length == 0)
                    return Invoke(b, m, new object[0]);
            return null;
        }

        /// <summary>Calls the method of that name, passing the value when it takes one; false when there is none.</summary>
        internal static bool CallByName(MonoBehaviour b, string method, object value)
        {
            if (Methods(b.GetType(), method).Length == 0)
                return false;
            InvokeByName(b, method, value);
            return true;
        }

        /// <summary>Calls the method of that name and gives back what it returns.</summary>
        internal static object InvokeByName(MonoBehaviour b, string method, object value)
        {
            MethodInfo[] methods = Methods(b.GetType(), method);
            if (methods.Length == 0)
            {
                Debug.LogError("Trying to call method " + b.GetType().Name + "." + method + " which does not exist");
                return null;
            }
            MethodInfo chosen = Pick(methods, value);
            return Invoke(b, chosen, Arguments(chosen, value));
        }

        private static MethodInfo Pick(MethodInfo[] methods, object value)
        {
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length == (value == null ? 0 : 1))
                    return m;
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length <= 1)
                    return m;
            return methods[0];
        }

        private static object[] Arguments(MethodInfo m, object value)
        {
            ParameterInfo[] parameters = m.GetParameters();
            if (parameters.Length == 0)
                return new object[0];
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                args[i] = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
            if (value != null)
                args[0] = value;
            return args;
        }

        private static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            lock (s_Methods)
            {
                MethodInfo[] found;
                if (s_Methods.TryGetValue(key, out found))
                    return found;
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsAbstract && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                            list.Add(m);
                }
                found = list.ToArray();
                s_Methods[key] = found;
                return found;
            }
        }
    }
}
