// Stand-in for DOTween (DG.Tweening): a tween moves its value from where it is to the end over the duration, on
// the engine's frames; loops repeat; the ease is taken and the motion stays linear (there is no renderer).
// A tween whose target is destroyed stops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { OutElastic, Flash, OutBounce, InOutFlash }

    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        int loops = 1;
        LoopType loopType;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween SetEase(Ease ease) => this;

        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (var tween in running.ToArray())
            {
                tween.elapsed += deltaTime;
                int cycle = (int)(tween.elapsed / tween.duration);
                float k = tween.elapsed / tween.duration - cycle;
                if (!tween.target || tween.loops >= 0 && cycle >= tween.loops)
                {
                    // On finishing, this stub sets the end value even for a Yoyo tween with an
                    // even loop count. In DOTween, such a tween ends back at its start value.
                    if (tween.target) tween.apply(1);
                    running.Remove(tween);
                }
                else tween.apply(tween.loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1 - k : k);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.position.y;
            return new Tween(target, duration, k =>
            {
                var p = target.position;
                p.y = from + (endValue - from) * k;
                target.position = p;
            });
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            var from = target.localScale;
            var to = new Vector3(endValue, endValue, endValue);
            return new Tween(target, duration, k => target.localScale = from + (to - from) * k);
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tween(target, duration, k => target.color.a = from + (endValue - from) * k);
        }
    }
}
