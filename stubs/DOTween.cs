// Stand-in for DOTween: the scale tween that the scripts use, played on the Unity stand-in's frames.
// The ease is taken but not modelled: the scale moves evenly to its end value.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening {
    public enum Ease {
        InOutBounce
    }

    public class Tweener {
        private Action onComplete;

        public Tweener SetEase(Ease ease) {
            return this;
        }

        public Tweener Play() {
            return this;
        }

        public Tweener OnComplete(Action action) {
            onComplete = action;
            return this;
        }

        internal IEnumerator Run(Transform target, float endValue, float duration) {
            var from = target.localScale;
            for (float t = 0; t < duration;) {
                yield return null;
                t += Time.deltaTime;
                float k = Math.Min(t / duration, 1);
                target.localScale = new Vector3(from.x + (endValue - from.x) * k, from.y + (endValue - from.y) * k, from.z + (endValue - from.z) * k);
            }
            onComplete?.Invoke();
        }
    }

    public static class ShortcutExtensions {
        private static MonoBehaviour runner;

        public static Tweener DOScale(this Transform target, float endValue, float duration) {
            if (!runner) {
                var g = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(g);
                runner = g.AddComponent<MonoBehaviour>();
            }
            var tween = new Tweener();
            runner.StartCoroutine(tween.Run(target, endValue, duration));
            return tween;
        }
    }
}
