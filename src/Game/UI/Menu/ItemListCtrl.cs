/*
 * Builds a row or column of ItemBuyButton entries by cloning a hidden template under plane, one
 * per data record. Later calls only reload data into the entries already made. isFreash selects
 * between the two modes: the first CreatList call clones and then sets it, and every later call is
 * forwarded to FreashData.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using System.Collections.Generic;

using GameDataEditor;

public class ItemListCtrl : MonoBehaviour {

    public enum ItemType { paint, wheel }
    public RectTransform plane;
    public GameObject copyobj;

    public List<GameObject> list = new List<GameObject>();
    public int NowItemIndex = -1;
    Vector2 startpos;
    public Vector2 offectDistance;
    public bool isScroll;
    public bool isFreash;
    public List<ItemBuyButton> itemlist = new List<ItemBuyButton>();
    public ItemType itemType;
    void Start()
    {
        copyobj.SetActive(false);
    }

    public void CreatList(List<GDEItemData> datas)
    {
        if (isFreash)
        {
            FreashData(datas);
            return;
        }
        UnityEngine.Debug.Log("创建列表:" + itemType.ToString());
        list = new List<GameObject>();
        startpos = copyobj.GetComponent<RectTransform>().anchoredPosition;
        if (isScroll)
        {
            // When scrolling, the content height is the item count times the absolute value of
            // offectDistance.y. For example, 5 items with a y offset of -100 give a height of 500.
            plane.sizeDelta = new Vector2(140, datas.Count * Mathf.Abs(offectDistance.y));
            plane.GetComponent<Image>().enabled = false;
        }

        for (int i = 0; i < datas.Count; i++)
        {
            GameObject childobj = GameObject.Instantiate(copyobj);
            childobj.transform.SetParent(plane);
            childobj.transform.localScale = Vector3.one;
            childobj.SetActive(true);
            childobj.name = "ItemListInfo_[" + i + "]";
            // Each clone is offset from the template position by i times offectDistance. With a
            // start of (0,0) and an offset of (0,-100), entry 2 sits at (0,-200).
            childobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(startpos.x + i * offectDistance.x, startpos.y + i * offectDistance.y);

            ItemBuyButton paintinfo = childobj.GetComponent<ItemBuyButton>();
            list.Add(childobj);
            itemlist.Add(paintinfo);
            paintinfo.LoadData(datas[i]);
        }

        isFreash = true;
    }

    public void FreashData(List<GDEItemData> datas)
    {
        isFreash = true;
        // Assumes datas has no more entries than itemlist, which the first CreatList call filled.
        // A longer list would index past itemlist.
        for (int i = 0; i < datas.Count; i++)
        {
            itemlist[i].LoadData(datas[i]);
        }
    }
}
