// Stand-in of the HOTween tween engine (Holoville.HOTween): a tween runs over the player loop's
// frames, setting each of its target's properties (a property or a field, found by reflection:
// float, Vector3 or Color) from its value at the start to the end value, linearly, and calls its
// OnComplete at the end. A speed-based tween takes its duration as units a second.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    using Holoville.HOTween.Core;

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> m_Props = new List<KeyValuePair<string, object>>();
        internal bool m_SpeedBased;
        internal TweenDelegate.TweenCallback m_OnComplete;

        public TweenParms Prop(string propName, object endVal)
        {
            m_Props.Add(new KeyValuePair<string, object>(propName, endVal));
            return this;
        }

        public TweenParms SpeedBased(bool speedBased)
        {
            m_SpeedBased = speedBased;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback callback)
        {
            m_OnComplete = callback;
            return this;
        }
    }

    /// <summary>A running tween.</summary>
    public class Tweener
    {
        private class Track
        {
            public Action<object> set;
            public object from;
            public object to;
        }

        private readonly object m_Target;
        private readonly float m_Duration;
        private readonly TweenDelegate.TweenCallback m_OnComplete;
        private readonly List<Track> m_Tracks = new List<Track>();
        private float m_Elapsed;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            m_Target = target;
            m_OnComplete = parms.m_OnComplete;
            float distance = 0f;
            foreach (KeyValuePair<string, object> prop in parms.m_Props)
            {
                Track track = Bind(target, prop.Key);
                track.to = Convert(prop.Value, track.from.GetType());
                distance = Math.Max(distance, Distance(track.from, track.to));
                m_Tracks.Add(track);
            }
            m_Duration = parms.m_SpeedBased ? (duration > 0f ? distance / duration : 0f) : duration;
        }

        /// <summary>Whether the tween has ended.</summary>
        public bool isComplete { get; private set; }

        /// <summary>Advances the tween; at its end, calls OnComplete.</summary>
        internal void Step(float deltaTime)
        {
            if (m_Target is UnityEngine.Object && (UnityEngine.Object)m_Target == null)
            {
                isComplete = true;
                return;
            }
            m_Elapsed += deltaTime;
            // Progress runs linearly with time here, whereas HOTween's default ease is
            // EaseOutQuad, so values partway through a tween differ from it.
            float t = m_Duration > 0f ? Mathf.Clamp01(m_Elapsed / m_Duration) : 1f;
            foreach (Track track in m_Tracks)
                track.set(Lerp(track.from, track.to, t));
            if (t < 1f)
                return;
            isComplete = true;
            if (m_OnComplete != null)
                m_OnComplete();
        }

        private static Track Bind(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo property = target.GetType().GetProperty(name, flags);
            if (property != null)
                return new Track { from = property.GetValue(target), set = v => property.SetValue(target, v) };
            FieldInfo field = target.GetType().GetField(name, flags);
            if (field != null)
                return new Track { from = field.GetValue(target), set = v => field.SetValue(target, v) };
            throw new ArgumentException(target.GetType().Name + " has no property " + name);
        }

        private static object Convert(object value, Type type)
        {
            return type == typeof(float) ? (object)System.Convert.ToSingle(value) : value;
        }

        private static float Distance(object from, object to)
        {
            if (from is float)
                return Math.Abs((float)to - (float)from);
            if (from is Vector3)
                return ((Vector3)to - (Vector3)from).magnitude;
            return 1f;
        }

        private static object Lerp(object from, object to, float t)
        {
            if (from is float)
                return Mathf.Lerp((float)from, (float)to, t);
            if (from is Vector3)
                return Vector3.Lerp((Vector3)from, (Vector3)to, t);
            if (from is Color)
                return Color.Lerp((Color)from, (Color)to, t);
            // Only float, Vector3 and Color values are eased in this stub. Any other type keeps
            // its start value until the last step and then jumps to the end value, whereas
            // HOTween's plug-ins also interpolate types such as Vector2, Quaternion and int.
            return t < 1f ? from : to;
        }
    }

    public static class HOTween
    {
        /// <summary>The object whose component runs the tweens each frame.</summary>
        private class Runner : MonoBehaviour
        {
            public readonly List<Tweener> m_Tweens = new List<Tweener>();

            void Update()
            {
                foreach (Tweener tween in m_Tweens.ToArray())
                {
                    tween.Step(Time.deltaTime);
                    if (tween.isComplete)
                        m_Tweens.Remove(tween);
                }
            }
        }

        private static Runner s_Runner;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (s_Runner == null)
            {
                GameObject go = new GameObject("HOTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<Runner>();
            }
            Tweener tween = new Tweener(target, duration, parms);
            s_Runner.m_Tweens.Add(tween);
            return tween;
        }

        public static Tweener To(object target, float duration, string propName, object endVal)
        {
            return To(target, duration, new TweenParms().Prop(propName, endVal));
        }
    }
}
