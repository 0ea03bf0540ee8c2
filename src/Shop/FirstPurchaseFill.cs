/*
 * Builds the item buttons for the first-purchase or outlets menu, picked by useOutLetsOrder. It
 * loads every unlock item, drops those whose order for that menu is negative, and sorts the rest
 * ascending. The first targetSpecialItemCount items go under specialItemParent from
 * specialItemPrefab; the rest go under itemParent and alone set the page count. Buttons are reused
 * by index from itemButtons, so CreateItems can run again and refill them.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class FirstPurchaseFill : MonoBehaviour
{
    public FirstPurchaseItem itemPrefab;
    public Transform itemParent;
    public PageSelect pageSelect;
    public int elementCountPerPage = 4;
    public bool useOutLetsOrder;

    public FirstPurchaseItem specialItemPrefab = null;
    public Transform specialItemParent = null;
    public int targetSpecialItemCount = 0;
    
    public List<GDEUnLockItemData> items = new List<GDEUnLockItemData>();
    public List<FirstPurchaseItem> itemButtons = new List<FirstPurchaseItem>();

    public void CreateItems()
    {
        items = GDEDataExtensions.GetDataList<GDEUnLockItemData>();

        for (int i = 0; i < items.Count; i++)
        {
            GDEUnLockItemData item = items[i];
            // A negative order leaves the item out; --i re-checks the element that shifts into
            // slot i.
            if (GetPurchaseSortOrder(item, useOutLetsOrder) < 0)
            {
                items.RemoveAt(i);
                --i;
            }
        }
        
        // Ascending by subtraction; for example, orders 3 and 1 give 2, so the item with order 1
        // comes first.
        items.Sort((GDEUnLockItemData a, GDEUnLockItemData b) => GetPurchaseSortOrder(a, useOutLetsOrder) - GetPurchaseSortOrder(b, useOutLetsOrder));
        
        //エクストラを確認
        if (specialItemParent == null)
        {
            targetSpecialItemCount = 0;
        }
        else
        {
            // For example, a target of 5 with only 3 items becomes 3.
            targetSpecialItemCount = Mathf.Clamp(targetSpecialItemCount, 0, items.Count);
        }
        
        //生成元を非アクティヴに
        if(itemPrefab.transform.parent == itemParent || itemPrefab.transform.parent == specialItemParent){
            itemPrefab.gameObject.SetActive(false);
        }
        if(specialItemPrefab != null){
            if(specialItemPrefab.transform.parent == itemParent || specialItemPrefab.transform.parent == specialItemParent){
                specialItemPrefab.gameObject.SetActive(false);
            }
        }
        //エクストラがない場合は生成元を使用する
        if (specialItemPrefab == null)
        {
            specialItemPrefab = itemPrefab;
        }
        

        // Only regular items are paged, so special items take no page slots.
        pageSelect.SetMaxPage(items.Count - targetSpecialItemCount, elementCountPerPage);
        
        for (int i = 0; i < items.Count; i++)
        {
            FirstPurchaseItem newItemButton = null;
            FirstPurchaseItem prefab = i < targetSpecialItemCount ? specialItemPrefab : itemPrefab;
            Transform parent = i < targetSpecialItemCount ? specialItemParent : itemParent;
            // Special items keep index i; regular items count from 0, so with 2 special items i =
            // 5 becomes slot 3.
            int siblingIndex = i < targetSpecialItemCount ? i : i - targetSpecialItemCount;
            
            // A new button is made when the list is too short or its entry was destroyed;
            // otherwise the existing one is reused.
            if (itemButtons.Count <= i || itemButtons[i] == null)
            {
                newItemButton = Instantiate(prefab);
                newItemButton.gameObject.SetActive(true);
                newItemButton.transform.SetParent(parent);
                // SetParent keeps the world position, so the local position and scale are copied
                // from the template afterwards.
                newItemButton.transform.localPosition = prefab.transform.localPosition;
                newItemButton.transform.localScale = prefab.transform.localScale;

                if (itemButtons.Count <= i)
                {
                    itemButtons.Add(newItemButton);
                }
                else
                {
                    itemButtons[i] = newItemButton;
                }

                newItemButton.transform.SetSiblingIndex(siblingIndex);
            }
            else
            {
                newItemButton = itemButtons[i];
            }

            // Every button, new or reused, is refilled with the item at its index.
            newItemButton.FillInfo(items[i]);
        }


        // AnalyticsEvent
        if (useOutLetsOrder)
        {
            AnalyticsEvent.LogItemShowMenuEvent("outlets");
        }
        else
        {
            AnalyticsEvent.LogItemShowMenuEvent("first purchase  ");
        }
    }

    private static int GetPurchaseSortOrder(GDEUnLockItemData itemData, bool useOutLetsOrder)
    {
        return useOutLetsOrder ? itemData.outletsPurchaseListOrder : itemData.firstPurchaseListOrder;
    }
}
