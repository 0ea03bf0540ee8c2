/*
 * Runs the first-purchase panel: page stepping through selectType1 with left and right buttons,
 * and granting the reward for a bought item. FistPurchase picks the reward by the item's type key:
 * a vehicle unlocks the car whose unlock record matches, a cash pack pays its coins, a scene
 * unlocks the matching map. Button listeners are added in OnEnable and removed in OnDisable, so
 * enabling again never adds them twice.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class FirstPurchaseControl : MonoBehaviour
{
    public SelectType1 selectType1;
    public Button leftButton, rightButton;
    public FirstPurchaseFill purchaseFill;
    void Start()
    {

    }

    public void CloseFirstPurchase()
    {
        Destroy(gameObject);
    }

    void OnEnable()
    {
        leftButton.onClick.AddListener(OnLeft);
        rightButton.onClick.AddListener(OnRight);
    }

    void OnDisable()
    {
        leftButton.onClick.RemoveListener(OnLeft);
        rightButton.onClick.RemoveListener(OnRight);
    }

    public void FistPurchase(FirstPurchaseItem itemButton)
    {
        GDEUnLockItemData item = itemButton.item;
        // Keys are compared with enum names through ToString; any other type gives no reward.
        if (item.itemType.Key == GDEItemTypeDataKeys.Vehicle.ToString())
        {
            var datalist = GDEDataExtensions.GetDataList<GDECarData>();
            for (int i = 0; i < datalist.Count; i++)
            {
                if (datalist[i].unLockItem.Key == item.Key)
                {
                    CarReward(datalist[i].Key);
                    // Only the first car that matches is rewarded.
                    break;
                }
            }
        }
        else if (item.itemType.Key == GDEItemTypeDataKeys.CashPack.ToString()) { CashReward(item.coin); }
        else if (item.itemType.Key == GDEItemTypeDataKeys.Scene.ToString())
        {
            var datalist = GDEDataExtensions.GetDataList<GDESceneDataData>();
            for (int i = 0; i < datalist.Count; i++)
            {
                if (datalist[i].unLockItem.Key == item.Key)
                {
                    MapReward(datalist[i].Key);
                    break;
                }
            }
        }
    }

    public void CashReward(int number)
    {
        Main.EarnMoney(number, false);
    }

    public void CarReward(string carkey)
    {
        // With a Garage in the scene, its car list is updated and FreashPage posted; otherwise the
        // stored car record is flagged unlocked with no notification.
        Garage garage = FindObjectOfType<Garage>();
        if (garage != null)
        {
            var id = GDEDataExtensions.GetElementIndex(garage.cars, carkey);
            // An index of -1 means the key is not in the garage list, so nothing changes and
            // nothing is posted.
            if (id != -1)
            {
                garage.cars[id].isunlock = true;
                NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
            }
        }
        else
        {
            GDECarData data;
            GDEDataExtensions.TryGetCustom(carkey, out data);
            if (!data.IsNullOrEmpty())
            {
                data.isunlock = true;
            }
        }

    }

    public void MapReward(string mapKey)
    {
        GDESceneDataData data;
        GDEDataExtensions.TryGetCustom(mapKey, out data);
        if (!data.IsNullOrEmpty())
        {
            data.isunlock = true;
        }
        // Both notifications are posted even when the key was not found.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshSceneDatas");
    }

    public void OnLeft()
    {
        // The guards keep nowPage within 0 to maxPage-1; the button state is refreshed either way.
        if (selectType1.nowPage > 0)
        {
            selectType1.PageStep(-1);
        }
        FreshButtonState();
    }

    public void OnRight()
    {
        if (selectType1.nowPage < selectType1.maxPage - 1)
        {
            selectType1.PageStep(1);
        }
        FreshButtonState();
    }

    public void FreshButtonState()
    {
        bool canNotClickLeft = selectType1.nowPage <= 0;
        // For example, maxPage 3 and nowPage 2 disable the right button and leave the left one
        // enabled.
        bool canNotClickRight = selectType1.nowPage >= selectType1.maxPage - 1;
        leftButton.interactable = !canNotClickLeft;
        rightButton.interactable = !canNotClickRight;
    }
}
