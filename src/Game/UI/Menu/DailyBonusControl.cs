/*
 * Reports whether today's date, kept in PlayerPrefs, is new, and stores it so later calls that day
 * give false.
 */
using UnityEngine;

public class DailyBonusControl : milaTor.Widget.Widget
{
    public static bool TodayIsFirstEnterGame()
    {
        string today = System.DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString("DailyBonusDay", string.Empty) == today)
            return false;

        PlayerPrefs.SetString("DailyBonusDay", today);
        return true;
    }
}
