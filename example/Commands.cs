/*
 * Turns one typed line into a user action and advances the host. Execute wraps Run so that any
 * exception, such as a missing argument or a bad key name, is logged and the read loop goes on.
 * Run splits the line into words and dispatches on the first one. After a click, key, enter or
 * exit command it calls UnityHost.Step once, while wait hands a number of seconds to
 * UnityHost.Run. Find is the shared lookup behind Click and Contact, and show prints every scene
 * root's hierarchy through Show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// One typed line per user action: the screen, keyboard and physics contacts of the stand-in.
public static class Commands
{
    // As Unity's event system, an exception in the game's handler is logged and play goes on.
    public static void Execute(string line, TextWriter output)
    {
        try
        {
            Run(line, output);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    static void Run(string line, TextWriter output)
    {
        // RemoveEmptyEntries drops runs of spaces, so "  click   Play " gives ["click", "Play"],
        // and a blank line gives no words and returns here.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "click":
                // If the name is missing, words[1] throws IndexOutOfRangeException, which Execute
                // catches and logs.
                Click(words[1], output);
                UnityHost.Step();
                break;
            case "key":
                // The parse ignores case, so "key escape" gives KeyCode.Escape; an unknown name
                // throws ArgumentException.
                UnityHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                UnityHost.Step();
                break;
            case "wait":
                // The invariant culture makes "0.5" parse the same whatever the machine's locale
                // is.
                UnityHost.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "enter":
            case "exit":
                Contact(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", words[1], words[2], output);
                UnityHost.Step();
                break;
            case "show":
                foreach (GameObject root in UnityHost.SceneRoots())
                    Show(root, 0, output);
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    // The most recently made active object of that name (or path ending), as the topmost on screen.
    public static GameObject Find(string name)
    {
        // Each match overwrites found, so the last match in traversal order wins, and null comes
        // back if nothing matches.
        GameObject found = null;
        foreach (GameObject root in UnityHost.SceneRoots())
            foreach (Transform t in root.GetComponentsInChildren<Transform>(false))
                if (t.gameObject.activeInHierarchy && Visible(t) && (t.name == name || ("/" + PathOf(t)).EndsWith("/" + name)))
                    found = t.gameObject;
        return found;
    }

    // Objects scaled to nothing are off the screen (InfoWindowsCtrl hides its buttons so).
    static bool Visible(Transform t)
    {
        // A null parent ends the climb with true, so one zero x scale anywhere up the chain hides
        // the object.
        return t == null || (t.localScale.x != 0 && Visible(t.parent));
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static void Click(string name, TextWriter output)
    {
        GameObject go = Find(name);
        Button button = go != null ? go.GetComponent<Button>() : null;
        Toggle toggle = go != null ? go.GetComponent<Toggle>() : null;
        // A button that is not interactable falls through to the toggle check, and then to the
        // message if there is no toggle.
        if (button != null && button.interactable)
            button.onClick.Invoke();
        else if (toggle != null)
            toggle.isOn = !toggle.isOn;
        else
            output.WriteLine("nothing to click: " + name);
    }

    static void Contact(string message, string triggerName, string otherName, TextWriter output)
    {
        GameObject trigger = Find(triggerName);
        GameObject other = Find(otherName);
        // The other object must carry its own Collider, because that collider is the argument the
        // trigger message receives.
        Collider collider = other != null ? other.GetComponent<Collider>() : null;
        if (trigger == null || collider == null)
        {
            output.WriteLine("no such contact: " + triggerName + " " + otherName);
            return;
        }
        trigger.SendMessage(message, collider, SendMessageOptions.DontRequireReceiver);
    }

    static void Show(GameObject go, int depth, TextWriter output)
    {
        // An inactive object or one scaled to nothing returns before its children are visited, so
        // none of its subtree is printed.
        if (!go.activeSelf || go.transform.localScale.x == 0)
            return;
        string line = new string(' ', depth * 2) + go.name;
        Text text = go.GetComponent<Text>();
        if (text != null && text.enabled)
            line += " \"" + text.text.Replace("\n", " ") + "\"";
        Button button = go.GetComponent<Button>();
        if (button != null)
            line += button.interactable ? " [button]" : " [button, off]";
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
            line += toggle.isOn ? " [toggle on]" : " [toggle off]";
        output.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++)
            Show(go.transform.GetChild(i).gameObject, depth + 1, output);
    }
}
