// Stand-in for DOTween's shortcut extensions (DG.Tweening: ShortcutExtensions and the UI and audio
// modules' DOFade): each makes a tween of its target's value and starts it.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localScale, x => target.localScale = x, endValue, duration, EvaluateVector3));
        }

        public static TweenerCore<float, float, FloatOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return StartFloat(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue, duration, snapping);
        }

        public static TweenerCore<float, float, FloatOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return StartFloat(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration, snapping);
        }

        // The colour's alpha (Image, Text).
        public static TweenerCore<float, float, FloatOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            // DOTween's UI module fades a Graphic with a Color tween of target.color that changes
            // only the alpha and returns TweenerCore<Color, Color, ColorOptions>; this stub tweens
            // the alpha as a plain float instead.
            return StartFloat(target, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration, false);
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration)
        {
            // DOTween's audio module clamps endValue to the range 0 to 1 before tweening the
            // volume; this stub passes endValue on unclamped.
            return StartFloat(target, () => target.volume, v => target.volume = v, endValue, duration, false);
        }

        static TweenerCore<float, float, FloatOptions> StartFloat(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, bool snapping)
        {
            TweenerCore<float, float, FloatOptions> t = new TweenerCore<float, float, FloatOptions>(target, getter, setter, endValue, duration, EvaluateFloat);
            t.plugOptions.snapping = snapping;
            return DOTween.Add(t);
        }

        static float EvaluateFloat(float from, float to, float progress, FloatOptions options)
        {
            return Snap(progress == 1f ? to : from + (to - from) * progress, options.snapping);
        }

        static Vector3 EvaluateVector3(Vector3 from, Vector3 to, float progress, VectorOptions options)
        {
            return progress == 1f ? to : new Vector3(from.x + (to.x - from.x) * progress,
                from.y + (to.y - from.y) * progress, from.z + (to.z - from.z) * progress);
        }

        static float Snap(float value, bool snapping)
        {
            return snapping ? (float)Math.Round(value) : value;
        }
    }
}
