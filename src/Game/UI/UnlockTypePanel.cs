/*
 * SetUnlockType stores an item and its success callback, writes the prices and shows only the
 * parts that the unlock type key allows. The button handlers then pay coins, start a purchase or
 * show an ad, and each success logs analytics and calls the stored callback. SetAvailable hides
 * every part while false and restores them from the stored key. The statics are shared helpers,
 * such as the null-tolerant toggles that ThreeStateButton uses.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZallalinForAdmob;

public class UnlockTypePanel : ZallalinComponent
{
    public string unlockItemKey = string.Empty;
    public GameObject coinPart;
    public GameObject dollarPart;
    public GameObject watchAdPart;
    public GameObject giftPart;
    public GameObject tipPart;
    public Text coinPriceText;
    public Text dollarPriceText;

    GDEUnLockItemData item;
    string unlockTypeKey = string.Empty;
    UnityAction onSuccess;
    bool available = true;
    string analyticsAction = string.Empty;

    void Awake()
    {
        if (!string.IsNullOrEmpty(unlockItemKey))
        {
            Main.Sington();
            // With unlockItemKey set before Awake, the panel sets itself up with no success
            // callback, so an unlock only logs analytics until SetUnlockSuccessCallback is called.
            SetUnlockType(GDEDataExtensions.TryGetCustom<GDEUnLockItemData>(unlockItemKey), null);
        }
    }

    #region Statics
    public static void ToggleOjectActive(GameObject target, bool flag)
    {
        if (target != null)
            target.SetActive(flag);
    }

    public static void ToggleOjectActive(Component target, bool flag)
    {
        if (target != null)
            target.gameObject.SetActive(flag);
    }

    public static void ToggleOjectActive(List<GameObject> targets, bool flag)
    {
        if (targets == null)
            return;
        for (int i = 0; i < targets.Count; i++)
        {
            ToggleOjectActive(targets[i], flag);
        }
    }

    // matched items go to visual (and leave off); the others go to off unless already visual
    public static void AddList(ref List<GameObject> visual, ref List<GameObject> off, List<GameObject> items, bool match)
    {
        for (int i = 0; i < items.Count; i++)
        {
            // An object first passed unmatched goes to off, and a later matching call moves it to
            // visual; once it is visual, an unmatched call leaves it there.
            if (match)
            {
                off.Remove(items[i]);
                if (!visual.Contains(items[i]))
                    visual.Add(items[i]);
            }
            else if (!visual.Contains(items[i]) && !off.Contains(items[i]))
            {
                off.Add(items[i]);
            }
        }
    }

    public static string GetIconPath(GDECarData car)
    {
        return "Icon/" + car.icon;
    }

    public static string GetIconPath(GDEItemData item)
    {
        return "Icon/" + item.icon;
    }

    public static bool GiftUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType != null && GiftUnlockAvailable(unlockType.Key);
    }

    static bool GiftUnlockAvailable(string typeKey)
    {
        // Gift shows only when the key is exactly Gift and FirstPurchaseSingleton reports its
        // button state as true.
        return typeKey == GDEUnlockTypeDataKeys.Gift.ToString() && FirstPurchaseSingleton.instance.CheckButtonState();
    }
    #endregion

    public void SetUnlockType(GDEUnLockItemData unlockItem, UnityAction onUnlockSuccess)
    {
        item = unlockItem;
        onSuccess = onUnlockSuccess;
        UpdateCoinPriceText();
        UpdateDollarPriceText();
        // item must be non-null here: its coin, purchaseId and unlockType are read without checks.
        SetUnlockType(item.unlockType.Key);
    }

    public void SetUnlockType(string typeKey)
    {
        unlockTypeKey = typeKey;
        // Coin, dollar and watch-ad match by substring, so one key can show several parts; gift
        // and tip need the whole key to match.
        ToggleOjectActive(coinPart, available && typeKey.Contains(GDEUnlockTypeDataKeys.Coin.ToString()));
        ToggleOjectActive(dollarPart, available && typeKey.Contains(GDEUnlockTypeDataKeys.Dollar.ToString()));
        ToggleOjectActive(watchAdPart, available && typeKey.Contains(GDEUnlockTypeDataKeys.WatchAd.ToString()));
        ToggleOjectActive(giftPart, available && GiftUnlockAvailable(typeKey));
        ToggleOjectActive(tipPart, available && typeKey == GDEUnlockTypeDataKeys.Tip.ToString());
    }

    public void UpdateCoinPriceText()
    {
        coinPriceText.text = item.coin.ToString();
    }

    public void UpdateDollarPriceText()
    {
        dollarPriceText.text = item.purchaseId;
    }

    public void SetUnlockSuccessCallback(UnityAction onUnlockSuccess)
    {
        onSuccess = onUnlockSuccess;
    }

    public void SetAvailable(bool flag)
    {
        available = flag;
        // Re-applies the last key so the parts follow the new flag; before any key is set, the key
        // is empty and every part is hidden.
        SetUnlockType(unlockTypeKey);
    }

    public void SetUnlockAnalyticsAction(string action)
    {
        analyticsAction = action;
    }

    #region Buttons
    public void OnCoinUnlock()
    {
        AnalyticsEvent.LogUnlockItemClickEvent(analyticsAction, "ByCoins");
        // On too little money nothing is paid, and the info window gets the string GoShop, the
        // name of this panel's private method below.
        if (Main.CheckEnoughtMoney(item))
        {
            Main.PayMoeny(item.coin);
            UnlockSuccess("ByCoins");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, InfoWindowsCtrl.notenoughMoney, "GoShop");
        }
    }

    public void OnDollarUnlock()
    {
        AnalyticsEvent.LogUnlockItemClickEvent(analyticsAction, "ByDollars");
        // This panel is passed to BillItem; success comes back through the BuySucceeded override,
        // not here.
        ZallalinSDK.Instance().BillItem(this, item.purchaseId);
    }

    // the success callback sells the item (Garage.CarUnlockSuccess)
    public override void BuySucceeded()
    {
        UnlockSuccess("ByDollars");
    }

    public void OnWatchAdUnlock()
    {
        AnalyticsEvent.LogUnlockItemClickEvent(analyticsAction, "ByWatch Ad");
        // The unlock is granted as soon as ShowRewardedVideo returns true; on false a no-ad notice
        // is shown instead.
        if (ZallalinSDK.Instance().ShowRewardedVideo())
        {
            UnlockSuccess("ByWatch Ad");
        }
        else
        {
            InfoWindowsCtrl.AddNoAdInfo();
        }
    }

    void UnlockSuccess(string way)
    {
        AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsAction, way);
        // With no callback set, a success only logs analytics.
        if (onSuccess != null)
            onSuccess();
    }

    void GoShop()
    {
        GameWindowInterface.OpenWindow(GameWindow.Shop, false);
    }
    #endregion
}
