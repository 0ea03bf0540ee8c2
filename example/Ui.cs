/*
 * Creates named GameObjects the way the scene builders need them. Node parents the object and then
 * sets its active state, and the generic overloads each add one component: Text with its text,
 * Button, or UITween with its name. Button wires onClick through UnityHost.Wire only when a target
 * is given.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Small helpers the scene builders use to make objects the way the Unity editor would.
public static class Ui
{
    public static GameObject Node(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Node<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Node(name, parent, active).AddComponent<T>();
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Node<Text>(name, parent);
        label.text = text;
        return label;
    }

    public static Button Button(string name, Transform parent, Object target, string method)
    {
        Button button = Node<Button>(name, parent);
        if (target != null)
            UnityHost.Wire(button.onClick, target, method);
        return button;
    }

    public static UITween Tween(string name, Transform parent, string tweenName, bool active = true)
    {
        UITween tween = Node<UITween>(name, parent, active);
        tween.tweenName = tweenName;
        return tween;
    }

    public static void Wire(UnityEventBase ev, Object target, string method)
    {
        UnityHost.Wire(ev, target, method);
    }
}
