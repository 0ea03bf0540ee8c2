/*
 * Instance makes the manager on first use. Push loads the prefab, parents it under FWindow when
 * that exists and records its Widget on a list. Pop or Widget.Close remove the entry and destroy
 * the object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
    // A stack of windows: Push makes one from its prefab "Widgets/<name>" under "FWindow", Pop removes it.
    public class WidgetManager : MonoBehaviour
    {
        static WidgetManager instance;

        readonly List<Widget> stack = new List<Widget>();

        public static WidgetManager Instance
        {
            get
            {
                // A destroyed manager compares equal to null, so a fresh one is made.
                if (instance == null)
                    instance = new GameObject("WidgetManager").AddComponent<WidgetManager>();
                return instance;
            }
        }

        public int nowStackSize
        {
            get
            {
                // Destroyed widgets compare equal to null in Unity and are pruned before counting.
                stack.RemoveAll(widget => widget == null);
                return stack.Count;
            }
        }

        // The flags are the asset-store manager's animation options; this stack has no animation.
        public void Push(WidgetName name, bool animate, bool hidePrevious, bool flag3, bool flag4)
        {
            // The prefab must exist and carry a Widget component, or Instantiate or the lines
            // below throw.
            GameObject window = (GameObject)Instantiate(Resources.Load("Widgets/" + name));
            GameObject parent = GameObject.Find("FWindow");
            if (parent != null)
                window.transform.SetParent(parent.transform, false);
            window.name = name.ToString();

            Widget widget = window.GetComponent<Widget>();
            widget.widgetName = name;
            stack.Add(widget);
        }

        public void Pop(WidgetName name, bool animate)
        {
            Widget widget = GetWidget(name);
            if (widget != null)
                Remove(widget);
        }

        public Widget GetWidget(WidgetName name)
        {
            // The scan runs newest first, so with duplicates the last one pushed is found.
            for (int i = stack.Count - 1; i >= 0; i--)
            {
                if (stack[i] != null && stack[i].widgetName == name)
                    return stack[i];
            }
            return null;
        }

        internal void Remove(Widget widget)
        {
            stack.Remove(widget);
            Destroy(widget.gameObject);
        }
    }
}
