// Stand-in for DOTween: DOMoveX moves x evenly to the end value over the duration as frames play.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    public static void DOMoveX(this Transform target, float endValue, float duration) => Time.Start(MoveX(target, target.position.x, endValue, duration));

    static IEnumerator MoveX(Transform target, float from, float endValue, float duration)
    {
        for (float start = Time.time, t = 0; t < duration; target.position.x = from + (endValue - from) * t / duration)
        {
            yield return null;
            t = Math.Min(duration, Time.time - start);
        }
    }
}
