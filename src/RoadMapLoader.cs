/*
 * Holds the start, end and middle road tile prefabs that RoadMapCreator reads, and looks up a
 * middle tile by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadMapLoader : MonoBehaviour {

    public GameObject startMap;
    public GameObject endMap;
    public List<GameObject> maps = new List<GameObject>();
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Returns the first prefab in maps whose name equals mapName, or null when none does; with
    /// duplicate names, the earliest one wins.
    /// </summary>
    public GameObject GetMapPrefab(string mapName)
    {
        GameObject go = null ;
        for (int i = 0; i < maps.Count; i++)
        {
            if (mapName == maps[i].name)
            {
                go = maps[i];
                break;
            }
        }
        return go;
    }
}
