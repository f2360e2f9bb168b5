// Stands in for DOTween's extension methods (DG.Tweening): the shortcuts on transforms and UI, and the tween settings and controls.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target)
        {
            return DOTween.KillTarget(target);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.position, x => target.position = x, endValue, duration));
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration));
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration));
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.alpha, x => target.alpha = x, endValue, duration));
        }

        // Text and Image alike.
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.color.a, x => { Color c = target.color; c.a = x; target.color = c; }, endValue, duration));
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, () => target.value, x => target.value = x, endValue, duration));
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t)
        {
            // Killing nothing, or a tween already finished or played by a sequence, does nothing.
            if (t == null || !t.isActive || t.isSequenced)
                return;
            DOTween.Kill(t);
        }

        // With its loops, without its delay, as in DOTween.
        public static float Duration(this Tween t)
        {
            return t.loops < 0 ? float.PositiveInfinity : t.LoopDuration * t.loops;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.LoopDuration, t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(s.lastInsertTime, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            // -1 loops forever; 0 plays once, as in DOTween.
            t.loops = loops == 0 ? 1 : (loops < 0 ? -1 : loops);
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
