using UnityEngine;
using milaTor.Widget;

public enum GameWindow
{
    Shop
}

public class GameWindowInterface : MonoBehaviour
{
    // animate: the widget stack has no animation, the flag is not used.
    public static void OpenWindow(GameWindow window, bool animate)
    {
        if (window == GameWindow.Shop)
            WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
    }
}
