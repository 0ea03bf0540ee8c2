/*
 * Each static call finds every UITween with that tweenName, inactive ones included, and starts a
 * grow or shrink on it. Update then moves progress from 0 to 1 over duration seconds, and Step
 * scales from the size read in Awake. A shrink that finishes turns the object off through SetHide,
 * which also puts the scale back to full size.
 */
using System.Collections.Generic;
using UnityEngine;

// A UI part shown and hidden by name: a shown part grows to its size, a hidden one shrinks and then goes inactive.
public class UITween : MonoBehaviour
{
    const float duration = 0.2f;

    public string tweenName;

    Vector3 size = Vector3.one;
    float progress = 1f;
    bool hiding;

    bool shown
    {
        // A part that is shrinking counts as hidden, so ShowTween reverses it and HideTween leaves
        // it alone.
        get { return gameObject.activeSelf && !(hiding && progress < 1f); }
    }

    void Awake()
    {
        size = transform.localScale;
    }

    void Update()
    {
        if (progress >= 1f)
            return;

        progress = Mathf.Min(1f, progress + Time.deltaTime / duration);
        Step();
    }

    public static void ShowTween(string name)
    {
        foreach (UITween tween in Named(name))
        {
            if (!tween.shown)
                tween.Play(false);
        }
    }

    public static void HideTween(string name)
    {
        foreach (UITween tween in Named(name))
        {
            if (tween.shown)
                tween.Play(true);
        }
    }

    public static void SetTweenHide(string name)
    {
        foreach (UITween tween in Named(name))
        {
            tween.SetHide();
        }
    }

    public static void SetTweenTarget(string name)
    {
        foreach (UITween tween in Named(name))
        {
            if (tween.shown)
                tween.Play(false);
        }
    }

    void Play(bool hide)
    {
        gameObject.SetActive(true);
        // Turning round mid-tween starts from the mirrored point, so the scale does not jump: a
        // show at progress 0.3 (scale 0.3) reversed to a hide restarts at 0.7, and 1 - 0.7 keeps
        // the scale at 0.3.
        progress = progress < 1f && hiding != hide ? 1f - progress : 0f;
        hiding = hide;
        Step();
    }

    void Step()
    {
        transform.localScale = size * (hiding ? 1f - progress : progress);
        if (hiding && progress >= 1f)
            SetHide();
    }

    void SetHide()
    {
        if (progress < 1f || hiding)
            transform.localScale = size;
        progress = 1f;
        hiding = false;
        gameObject.SetActive(false);
    }

    static List<UITween> Named(string name)
    {
        List<UITween> list = new List<UITween>();
        foreach (UITween tween in FindObjectsOfType<UITween>(true))
        {
            if (tween.tweenName == name)
                list.Add(tween);
        }
        return list;
    }
}
