using UnityEngine;

namespace milaTor.Widget
{
    // Root of a window that WidgetManager pushes; its close button calls Close.
    public class Widget : MonoBehaviour
    {
        public WidgetName widgetName;

        public void Close()
        {
            WidgetManager.Instance.Remove(this);
        }
    }
}
