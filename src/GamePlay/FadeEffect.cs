/*
 * Sends method to target once delay plus time seconds have passed.
 */
using UnityEngine;
using DG.Tweening;

public static class FadeEffect
{
    public static void DoFade(float time, GameObject target, string method, float delay)
    {
        DOVirtual.DelayedCall(delay + time, () => target.SendMessage(method));
    }
}
