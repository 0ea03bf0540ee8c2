/*
 * Builds a paged grid of level entries by cloning a template object, and optionally one background
 * per page, then lays the clones out tile by tile. MakeList clones the template under its parent
 * and adds a page background each time a new page starts. After the last clone it positions
 * everything and destroys both templates. FreashPosition fills each page row by row and column by
 * column, and Update repeats it every frame while freashPosition is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelListMaker : MonoBehaviour {

    public GameObject copyLevel;

    public GameObject pagebg;
    public Vector2 positionOffset;
    

    public int tileX = 5;
    public int tileY = 2;
    public float tileXDistance = 10;
    public float tileYDistance = 10;
    public float pageDistance = 1280;
    public bool useYDir = false;
    public bool autoMaker = false;
    public bool freashPosition = false;

    public int makeNumber = 30;
    List<GameObject> list = new List<GameObject>();
    
    void Awake()
    {
        if (autoMaker)
        {
            MakeList(makeNumber);
        }
    }

    public int GetPageCountPer()
    {
        return tileX * tileY;
    }

    public int GetLevelPage(int nowlevel)
    {
        // Integer division runs before CeilToInt, so with 10 entries per page, level 10 gives 9/10
        // = 0 and level 11 gives 1.
        return Mathf.CeilToInt((nowlevel - 1) / GetPageCountPer());
    }

    public List<GameObject> MakeList(int number)
    {
        list.Clear();
        int currentNumber = 0;
        int page = 0;
        // The large bound is only a loop limit; the loop ends once number clones exist. Because
        // the check follows the first clone, a number of zero or less still yields one entry.
        for (int i = 0; i < 1000000; i++)
        {
            GameObject go = Instantiate(copyLevel);
            go.transform.SetParent(copyLevel.transform.parent);
            go.transform.localScale = copyLevel.transform.localScale;

            go.name = copyLevel.name + "_" + currentNumber;
            list.Add(go);
            currentNumber++;
            if (number <= currentNumber)
            {
                FreashPosition();
                // Both templates are destroyed once the list is complete, leaving only the clones.
                Destroy(copyLevel);
                Destroy(pagebg);
                return list;
            }

            //BG设置
            if (pagebg != null && (i + 1) / (tileX * tileY) == page)
            {
                GameObject pagego = Instantiate(pagebg);
                pagego.transform.parent = pagebg.transform.parent;
                pagego.transform.localScale = pagebg.transform.localScale;
                pagego.name = pagebg.name + "_" + page;
                if (useYDir)
                    pagego.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, page * pageDistance);
                else
                    pagego.GetComponent<RectTransform>().anchoredPosition = new Vector2(page * pageDistance, 0);
                // Sibling index 0 keeps the background behind the level entries that share its
                // parent.
                pagego.GetComponent<RectTransform>().SetSiblingIndex(0);
                page++;
            }
        }
        return list;
    }

    //刷新位置。
    void FreashPosition()
    {
        int currentNumber = 0;
        for( int page = 0; page < 1000000; page++)
        {
            for (int y = 0; y < tileY;y++ )
            {
                for (int x = 0; x < tileX; x++)
                {
                    // With 5x2 tiles, entry 12 lands on page 1, row 0, column 2. Without useYDir
                    // it goes to (pageDistance + 2 * tileXDistance, 0) plus positionOffset.
                    if (useYDir)
                        list[currentNumber].GetComponent<RectTransform>().anchoredPosition
                            = new Vector2(tileXDistance * x, (pageDistance * page + tileYDistance * y)) + positionOffset;
                    else
                        list[currentNumber].GetComponent<RectTransform>().anchoredPosition
                            = new Vector2(pageDistance * page + tileXDistance * x, tileYDistance * y) + positionOffset;
                    currentNumber++;
                    if (currentNumber >= list.Count)
                    {
                        return;
                    }
                }
            }
        
        }
    }

    void Update()
    {
        // FreashPosition indexes the list without checking its size, so it waits until the list
        // has been built.
        if (list.Count == 0)
            return;
        if (freashPosition)
            FreashPosition();
    }
}
