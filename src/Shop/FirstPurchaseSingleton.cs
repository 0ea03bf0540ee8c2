using UnityEngine;

// Whether the one-time first-purchase offer is still open: it closes only when a first purchase is paid.
public class FirstPurchaseSingleton
{
    public static readonly FirstPurchaseSingleton instance = new FirstPurchaseSingleton();

    const string paidKey = "FirstPurchasePaid";

    public bool CheckButtonState()
    {
        // A missing key reads as 0, so the offer stays open until SetPurchasePaid runs.
        return PlayerPrefs.GetInt(paidKey, 0) == 0;
    }

    // Called only by FirstPurchaseItem.BuySucceeded (the store's paid answer).
    public void SetPurchasePaid()
    {
        PlayerPrefs.SetInt(paidKey, 1);
    }
}
