/*
 * Shows one first-purchase offer and buys it through the store SDK. FillInfo prices the row and
 * names it from the car or scene record whose unLockItem key matches. On the store's success,
 * BuySucceeded marks the purchase paid in PlayerPrefs, passes the item to Main.SellUnlockItems,
 * notifies the scene's FirstPurchaseControl, rewards an open garage and rechecks the
 * first-purchase buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using ZallalinForAdmob;

// One offer of the first-purchase window; its buy button calls OnBuy.
public class FirstPurchaseItem : ZallalinComponent
{
    public GDEUnLockItemData item;
    public Text nameText;
    public Text coinText;
    public Image icon;

    public void FillInfo(GDEUnLockItemData data)
    {
        item = data;
        // The record key is only a fallback name; a vehicle also gets its car's icon, while a
        // scene keeps the current icon.
        nameText.text = item.Key;
        coinText.text = item.coin.ToString();

        if (item.itemType.Key == GDEItemTypeDataKeys.Vehicle.ToString())
        {
            foreach (GDECarData car in GDEDataExtensions.GetDataList<GDECarData>())
            {
                if (car.unLockItem.Key == item.Key)
                {
                    nameText.text = car.carname;
                    icon.sprite = Resources.Load<Sprite>(UnlockTypePanel.GetIconPath(car));
                }
            }
        }
        else if (item.itemType.Key == GDEItemTypeDataKeys.Scene.ToString())
        {
            foreach (GDESceneDataData scene in GDEDataExtensions.GetDataList<GDESceneDataData>())
            {
                if (scene.unLockItem.Key == item.Key)
                    nameText.text = scene.sceneShowName;
            }
        }
    }

    public void OnBuy()
    {
        ZallalinSDK.Instance().BillItem(this, item.purchaseId);
    }

    public override void BuySucceeded()
    {
        FirstPurchaseSingleton.instance.SetPurchasePaid();
        Main.SellUnlockItems(item);
        FindObjectOfType<FirstPurchaseControl>().FistPurchase(this);
        if (Garage.single != null)
            Garage.single.firstPurchaseReward();
        FirstPurchaseCheckButton.CheckAllButtonState();
    }
}
