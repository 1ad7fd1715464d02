// Stand-in for DOTween (DG.Tweening): a tween puts its end value in place at once and is then complete, so OnComplete runs straight away.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad }

    public class Tween
    {
    }

    public class Tweener : Tween
    {
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            Vector3 p = target.position;
            p.x = endValue;
            target.position = p;
            return new Tweener();
        }
    }

    public static class TweenSettingsExtensions
    {
        // The easing only shapes the way to the end value, which this stand-in skips.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            action?.Invoke();
            return t;
        }
    }
}
