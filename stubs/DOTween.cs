// Stand-in for DOTween: DOMoveX moves x evenly.
using System.Linq;
using UnityEngine;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    /// <summary>
    /// Returns void here, while DOTween's DOMoveX returns the tween.
    /// </summary>
    public static void DOMoveX(this Transform target, float endValue, float duration)
    {
        float from = target.position.X;
        int frames = (int)(duration / Time.deltaTime + 0.5f);
        Time.Start(Enumerable.Range(0, frames + 1).Select(i => target.position.X = from + (endValue - from) * i / frames).GetEnumerator());
    }
}
