/*
 * Writes unlock-success, unlock-click, item-success and menu-shown events through Debug.Log, one
 * tagged line per call, with the item and way joined by a comma.
 */
using UnityEngine;

// Analytics stand-in: each event goes to the log.
public static class AnalyticsEvent
{
    public static void LogUnlockItemSuccessEvent(string item, string way)
    {
        // Concatenation turns a null argument into nothing, so LogUnlockItemSuccessEvent("car1",
        // null) logs "[analytics] unlock item success: car1, ".
        Debug.Log("[analytics] unlock item success: " + item + ", " + way);
    }

    public static void LogUnlockItemClickEvent(string item, string way)
    {
        Debug.Log("[analytics] unlock item click: " + item + ", " + way);
    }

    public static void LogItemSuccessEvent(string item, string way)
    {
        Debug.Log("[analytics] item success: " + item + ", " + way);
    }

    public static void LogItemShowMenuEvent(string menu)
    {
        Debug.Log("[analytics] item show menu: " + menu);
    }
}
