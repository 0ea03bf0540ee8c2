/*
 * Builds a road level out of tiles spaced 220 units apart. In the editor, CrearWorld chains random
 * tile prefabs from mapLoader, limited by the easy, medium and hard counts. It rotates each tile
 * so its entry meets the previous tile's exit and records names, local positions and angles in
 * parallel lists, plus the start and end placements. At play time, CreatLevel rebuilds the level
 * from those lists, spawning middle tiles one per frame and registering each tile's safePoint with
 * SavemePanel. In edit mode it rebuilds everything at once into loadmap, whose live Map instances
 * Clear and ClearInstanceMaps destroy.
 */
using UnityEngine;
using System.Collections;
using ExtensityMethodLibrary;
using System.Collections.Generic;

public class RoadMapCreator : MonoBehaviour {
    public RoadMapLoader mapLoader;
    public int easyCount;
    public int mediumCount;
    public int hardCount;
    /// <summary>
    /// These are working copies that CreatOne decrements, so the inspector counts stay unchanged
    /// between generations.
    /// </summary>
    private int easyCountSave;
    private int mediumCountSave;
    private int hardCountSave;
    public  int nowIndex=0;
    public bool autoCreat = true;
    public GameObject startMap
    {
        get { return mapLoader.startMap; }
    }
    public GameObject endMap{
        get { return mapLoader.endMap; }
    }
    public List<GameObject> maps
    {
        get { return mapLoader.maps; }
    }

     /// <summary>
     /// mapsName, mapsPosition and mapsAnlge are index-aligned: entry i of each describes the same
     /// middle tile, in this object's local space.
     /// </summary>
     public List<string> mapsName ;
    public List<Vector3> mapsPosition;
    public List<Vector3> mapsAnlge;
    public List<Vector2> mapIndex = new List<Vector2>();
     public List<Map> loadmap = new List<Map>();

    public Vector3 startMapPosition;
    public Vector3 endMapPosition;
    public Vector3 startMapAngle;
    public Vector3 endMapAngle;

    public float BestTime;
    /// <summary>
    /// Running grid coordinate of the last placed tile, in tile units; its local position is this
    /// value times 220 on X and Z.
    /// </summary>
    public Vector2 nowVec = Vector2.zero;
    public int roadNumber = 10;

    public float sceneScale=1f; 
	// Use this for initialization
	void Start () {
        if (autoCreat)
        {
            CreatLevel();
            Invoke("Batch", 0.2f);
        }
	}

    void Batch()
    {
        StaticBatchingUtility.Combine(gameObject);
    }
    [ContextMenu("InstantiateLevel")]
    public void CreatLevel()
    {
        // Play mode uses plain Instantiate and registers safe points. Edit mode goes through
        // InstantiateMap and tracks every instance in loadmap so it can be cleared later.
        if (Application.isPlaying)
        {
            
            StartCoroutine(LoadLevel());
            // Spawning at the world pose, then parenting and setting local values, leaves each
            // tile at its recorded local pose whatever this object's transform is.
            GameObject startGo = (GameObject)Instantiate(startMap, GetWorldPosition(startMapPosition), Quaternion.Euler(startMapAngle));
            GameObject endGo = (GameObject)Instantiate(endMap, GetWorldPosition(endMapPosition), Quaternion.Euler(endMapAngle));
            // The end prefab needs a child named "safePoint" carrying a safePoint component for
            // this lookup to succeed.
            var endSafePoint = endGo.transform.FindChild("safePoint").GetComponent<safePoint>();
            SavemePanel._instance.AddSafePoint(endSafePoint);
            startGo.transform.parent = transform;
            startGo.transform.localPosition = startMapPosition;
            startGo.transform.localScale = Vector3.one;
            startGo.transform.localEulerAngles = startMapAngle;
            endGo.transform.parent = transform;
            endGo.transform.localPosition = endMapPosition;
            endGo.transform.localScale = Vector3.one;
            endGo.transform.localEulerAngles = endMapAngle;
            startGo.name = "Start";
            endGo.name = "End";
        }
        else
        {
            // The edit-mode rebuild first removes the previous instances and forgets them.
            ClearInstanceMaps();
            loadmap.Clear();
            GameObject startGo = InstantiateMap(startMap, GetWorldPosition(startMapPosition), Quaternion.Euler(startMapAngle));
            GameObject endGo = InstantiateMap(endMap, GetWorldPosition(endMapPosition), Quaternion.Euler(endMapAngle));
            startGo.transform.parent = transform;
            startGo.transform.localPosition = startMapPosition;
            startGo.transform.localScale = Vector3.one;
            startGo.transform.localEulerAngles = startMapAngle;
            endGo.transform.parent = transform;
            endGo.transform.localPosition = endMapPosition;
            endGo.transform.localScale = Vector3.one;
            endGo.transform.localEulerAngles = endMapAngle;
            startGo.name = "Start";
            endGo.name = "End";
            loadmap.Add(startGo.GetComponent<Map>());
            for (int i = 0; i < mapsName.Count; i++)
            {
                // GetMapPrefab matches by name, so each recorded name has to equal a prefab name
                // in mapLoader.maps; a missing name yields null from InstantiateMap.
                GameObject mapGo = InstantiateMap(mapLoader.GetMapPrefab(mapsName[i]), GetWorldPosition(mapsPosition[i]), Quaternion.Euler(mapsAnlge[i]));
                mapGo.transform.parent = transform;
                mapGo.transform.localPosition = mapsPosition[i];
                mapGo.transform.localScale = Vector3.one;
                mapGo.transform.localEulerAngles = mapsAnlge[i];
                loadmap.Add(mapGo.GetComponent<Map>());
            }
            loadmap.Add(endGo.GetComponent<Map>());
        }
	}
    public Vector3 GetWorldPosition(Vector3 localPosition)
    {
       return  transform.TransformPoint(localPosition);
    }

    IEnumerator LoadLevel()
    {
        // StartCoroutine runs this body at once up to the first yield, so the first middle tile
        // spawns immediately and each later tile one frame after the previous one.
        for (int i = 0; i < mapsName.Count; i++)
        {
            GameObject mapGo = (GameObject)Instantiate(mapLoader.GetMapPrefab(mapsName[i]), GetWorldPosition(mapsPosition[i]), Quaternion.Euler(mapsAnlge[i]));
            mapGo.transform.parent = transform;
            mapGo.transform.localPosition = mapsPosition[i];
            mapGo.transform.localScale = Vector3.one;
            mapGo.transform.localEulerAngles = mapsAnlge[i];
            // Each middle tile likewise needs a "safePoint" child for its safe point to be
            // registered.
            var mapSafePoint = mapGo.transform.FindChild("safePoint").GetComponent<safePoint>();
            SavemePanel._instance.AddSafePoint(mapSafePoint);
            yield return 0;
        }
        yield return 0;
        
    }


    [ContextMenu("CreatMap")]
    public void CrearWorld()
    {
        // Clear destroys the tiles of any previous generation and empties the recorded lists.
        Clear();
        easyCountSave = easyCount;
        mediumCountSave = mediumCount;
        hardCountSave = hardCount;
        // CreatOne decrements a counter only while it is positive, so no counter goes below zero
        // and the loop runs all 1000 tries. If every prefab carries one difficulty flag, this
        // places easy + medium + hard tiles, for example 3 + 2 + 1 = 6, provided enough tries pick
        // an available difficulty.
        int triesLeft = 1000;
        while (easyCountSave >= 0 && mediumCountSave >= 0 && hardCountSave >= 0 )
        {
            CreatOne();
            triesLeft--;
            if (triesLeft <= 0)
            {
                break;
            }
        }


        Vector3 bestPosition = Vector3.zero;
        Map startMap = ((GameObject)Instantiate(this.startMap, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0))).GetComponent<Map>();
        // Inserting at index 0 keeps loadmap ordered from start to end.
        loadmap.Insert(0, startMap);
        startMap.transform.parent = transform;
        startMap.transform.localPosition = bestPosition;
        startMap.transform.localEulerAngles = Vector3.zero;
        startMap.transform.localScale = Vector3.one;

        startMapPosition = bestPosition;
        startMapAngle = startMap.transform.localEulerAngles;

        
        // The end tile goes one step past the last tile along that tile's exit. For example, a
        // last tile at grid (1,3) with outMapVec (0,1) puts the end at (1,4), which is local (220,
        // 0, 880).
        nowVec += loadmap[loadmap.Count - 1].outMapVec;
        bestPosition = new Vector3(nowVec.x * 220, 0, nowVec.y * 220);
        
        Map endMap = ((GameObject)Instantiate(this.endMap, GetWorldPosition(bestPosition), Quaternion.Euler(0, 0, 0))).GetComponent<Map>();
        endMap.transform.parent = transform;
        endMap.transform.localScale = Vector3.one;
        endMap.transform.localPosition = bestPosition;
      
        endMapPosition = endMap.transform.localPosition;
        // These checks turn the end tile back toward the last tile: an exit along +X gives 270, -X
        // gives 90, +Z gives 180 and -Z gives 0. If no check matches, the angle stays at zero.
        if (loadmap[loadmap.Count - 1].outMapVec.x==1f)
        {
            endMap.transform.localEulerAngles = new Vector3(0, 270, 0);
        }
        if(loadmap[loadmap.Count - 1].outMapVec.x == -1f)
        {
            endMap.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == 1f)
        {
            endMap.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == -1f)
        {
            endMap.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        loadmap.Add(endMap);
        endMapAngle = endMap.transform.localEulerAngles;

        // BestTime allows 13 per middle tile; for example, 6 tiles give 78.
        BestTime = mapsName.Count*13;
      
    }

    void Clear()
    {
        nowIndex = 0;
        nowVec = Vector2.zero;
        for (int i = 0; i < loadmap.Count; i++)
        {
            if (loadmap[i] != null)
            {
                // DestroyImmediate is used because Destroy is not allowed in edit mode.
                DestroyImmediate(loadmap[i].gameObject);
            }
        }
        mapIndex.Clear();
        loadmap.Clear();
        mapsName.Clear();
        mapsPosition.Clear();
        mapsAnlge.Clear();
    }

    void CreatOne()
    {
        // Picks any prefab uniformly; a pick whose difficulty budget is spent returns without
        // placing anything, and that try is used up.
        int choice = Random.Range(0, maps.Count);
        if (maps[choice].GetComponent<Map>().easy)
        {
            if (easyCountSave > 0)
            {
                easyCountSave--;
            }
            else
            {
                return;
            }
        }
        if (maps[choice].GetComponent<Map>().medium)
        {
            if (mediumCountSave > 0)
            {
                mediumCountSave--;
            }
            else
            {
                return;
            }
        }
        if (maps[choice].GetComponent<Map>().hard)
        {
            if (hardCountSave > 0)
            {
                hardCountSave--;
            }
            else
            {
                return;
            }
        }

        Vector2 mapVec = new Vector2();
        // The first tile is entered heading +Z because there is no previous tile yet; each later
        // tile is entered along the previous tile's exit.
        if (nowIndex == 0)
        {
            mapVec = new Vector2(0, 1);
        }
        else
        {
            mapVec = loadmap[loadmap.Count - 1].outMapVec;
        }
        nowVec += mapVec;

        // Example: nowVec (0,1) gives local (0, 0, 220). Parenting keeps the world point, so the
        // tile ends up at this local offset.
        Vector3 bestPosition = new Vector3(nowVec.x * 220, 0, nowVec.y * 220);
        Map mapObj = ((GameObject)Instantiate(maps[choice], GetWorldPosition(bestPosition), Quaternion.Euler(0, 0, 0))).GetComponent<Map>();
        mapObj.gameObject.name = maps[choice].name;
        mapObj.transform.parent = this.transform;
        // Sets the tile's rotation and outMapVec from the entry direction; without a matching row,
        // outMapVec keeps the value copied from the prefab.
        mapObj.ChooseRotateRandom(mapVec);
        
        loadmap.Add(mapObj);
        mapIndex.Add(nowVec);

        // All three lists are appended together so they stay index-aligned for CreatLevel.
        mapsName.Add(mapObj.gameObject.name);
        mapsPosition.Add(bestPosition);
        mapsAnlge.Add(mapObj.transform.localEulerAngles);
        nowIndex++;
    }
    [ContextMenu("ClearInstanceMaps")]
    public void ClearInstanceMaps()
    {
        // Unlike Clear, this leaves the recorded lists intact, so CreatLevel can rebuild from
        // them.
        for (int i = 0; i < loadmap.Count; i++)
        {
            if (loadmap[i] != null)
            {
                loadmap[i].gameObject.DestroyObject();
            }
        }
        loadmap.Clear();
    }

    public static GameObject InstantiateMap(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        // A null prefab yields null rather than an instance.
        if (original == null) return go;

        if (go == null)
        {
            go = (GameObject)Instantiate(original, position, rotation);
        }
        return go;
    }


}
