/*
 * Each frame copies the user's money into the bar's text; its buttons push the daily bonus or
 * first purchase window.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class TopBarW : MonoBehaviour
{
    public Text moneyText;

    void Update()
    {
        moneyText.text = Main.Sington().GetUserData().money.ToString();
    }

    public void OnDailyClick()
    {
        WidgetManager.Instance.Push(WidgetName.DailyBonus, true, false, false, false);
    }

    public void OnFirstPuechaseClick()
    {
        WidgetManager.Instance.Push(WidgetName.FirstPurchase, true, false, false, false);
        // The item list is built only after Push, once the window exists.
        WidgetManager.Instance.GetWidget(WidgetName.FirstPurchase).GetComponentInChildren<FirstPurchaseFill>().CreateItems();
    }
}
