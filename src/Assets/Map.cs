/*
 * Each road tile carries this component. On Awake it caches its child renderers and schedules
 * static batching 0.1 s later. It also moves any "BusStop" child out to the root's parent, where
 * DestoryBusStop can remove it later. ChooseRotateRandom reads a direction table from a resource
 * prefab and picks at random one exit that matches the incoming direction. It rotates the tile to
 * that exit and stores it in outMapVec, which RoadMapCreator reads to place the next tile.
 */
using UnityEngine;
using ExtensityMethodLibrary;

public class Map : MonoBehaviour {

    public bool easy = false;

    public bool medium = false;

    public bool hard = false;

    public bool autoGetChildRenderer = false;
    [SerializeField]
    Renderer[] list;

    public bool combineObjects = false;

    public MapData[] mapDatas;

    public bool is90 = false;

    public Vector2 outMapVec;
    Transform busStop = null;
    void Awake()
    {
        GetChildRenderers();
        Invoke("BatchObj", 0.1f);
        if (transform.FindChild("BusStop"))
        {
            // The reference is kept before the reparenting on the next line, because once moved
            // the stop is no longer found among this tile's children.
            busStop =  transform.FindChild("BusStop");
            transform.FindChild("BusStop").parent = transform.root.parent;
        }
    }
    [ContextMenu("GetChildRenderers")]
    void GetChildRenderers()
    {
        list = transform.GetComponentsInChildren<Renderer>();
    }

    public void DestoryBusStop()
    {
        if (busStop)
        {
            Destroy(busStop.gameObject);
        }
    }

    void Start()
    {
     
        
    }

    void BatchObj()
    {
        if (combineObjects)
        {
            StaticBatchingUtility.Combine(gameObject);
        }
     
    }
    void SetDisVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = false;
        }
    }

    public void ChooseRotateRandom(Vector2 mapVec)
    {

        // is90 picks which resource prefab supplies the table, and that prefab's mapDatas replaces
        // whatever this instance had serialized.
        if (!is90)
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        }
        else
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
        }
         
        
        // Only the first row whose inMap equals mapVec is used; with no match, rotation and
        // outMapVec stay unchanged. Example: an outMap of length 3 gives a random index of 0..2,
        // and the same index reads outRotate, so outRotate needs at least as many entries.
        for (int i = 0; i < mapDatas.Length;i++)
        {
            if (mapDatas[i].inMap == mapVec)
            {
                int random = Random.Range(0,mapDatas[i].outMap.Length);
                transform.localEulerAngles = new Vector3(0, mapDatas[i].outRotate[random],0);
                outMapVec = mapDatas[i].outMap[random];
                return;
            }
        }
    }
    void SetVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }
    }
}

/// <summary>
/// One table row: entering from inMap, rotating the tile to outRotate[i] degrees about Y makes it
/// exit toward outMap[i].
/// </summary>
[System.Serializable]
public class MapData
{
    public Vector2 inMap;
    public float[] outRotate;
    public Vector2[] outMap;
}
