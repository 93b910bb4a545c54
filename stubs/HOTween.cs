// Stand-in for HOTween, a tween library for Unity that is not on NuGet. It holds only the members that
// ChooseCar calls, written from that caller: a tween moves one Vector3 property of its target, eased,
// as frames are stepped, and ends exactly at the value asked for.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseInExpo }

    /// <summary>
    /// Which property a tween moves, to what value, and with which ease.
    /// </summary>
    public class TweenParms
    {
        internal string propertyName;
        internal Vector3 endValue;
        internal EaseType easeType;

        public TweenParms Prop(string propertyName, Vector3 endValue)
        {
            this.propertyName = propertyName;
            this.endValue = endValue;
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            this.easeType = easeType;
            return this;
        }
    }

    /// <summary>
    /// Starts tweens and advances them each frame, through a script on an object of its own.
    /// </summary>
    public static class HOTween
    {
        class Tween
        {
            public object target;
            public PropertyInfo property;
            public Vector3 startValue;
            public float duration, elapsed;
            public TweenParms parms;
        }

        class Updater : MonoBehaviour
        {
            void Update() { Step(Time.deltaTime); }
        }

        static readonly List<Tween> tweens = new List<Tween>();
        static Updater updater;

        /// <summary>
        /// Moves the property that parms names from its value now to parms' value over duration seconds.
        /// </summary>
        public static void To(object target, float duration, TweenParms parms)
        {
            if (updater == null)
                updater = new GameObject("HOTween").AddComponent<Updater>();
            PropertyInfo property = target.GetType().GetProperty(parms.propertyName);
            tweens.Add(new Tween
            {
                target = target,
                property = property,
                startValue = (Vector3)property.GetValue(target),
                duration = duration,
                parms = parms
            });
        }

        static void Step(float seconds)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                tween.elapsed += seconds;
                Vector3 from = tween.startValue, to = tween.parms.endValue;
                if (tween.elapsed >= tween.duration)
                {
                    tween.property.SetValue(tween.target, to);
                    tweens.Remove(tween);
                    continue;
                }
                float e = Eased(tween.parms.easeType, tween.elapsed / tween.duration);
                tween.property.SetValue(tween.target, new Vector3(from.x + (to.x - from.x) * e,
                    from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e));
            }
        }

        /// <summary>
        /// The eased share of the way, for the share t of the time.
        /// </summary>
        static float Eased(EaseType easeType, float t)
        {
            switch (easeType)
            {
                case EaseType.EaseInExpo:
                    return t == 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                default:
                    return t;
            }
        }
    }
}
