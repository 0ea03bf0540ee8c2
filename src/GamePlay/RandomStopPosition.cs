/*
 * Keeps one randomly chosen stop point, moving it to the root's parent and activating it, and
 * destroys every other entry in stopPoints.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomStopPosition : MonoBehaviour
{


    public List<GameObject> stopPoints;

    void Awake()
    {
        int random = Random.Range(0, stopPoints.Count);
        GameObject go = stopPoints[random];
        go.transform.parent = transform.root.parent;
        go.SetActive(true);
        // The kept entry is removed from the list first, so the loop below cannot destroy it.
        stopPoints.RemoveAt(random);
        for (int i = 0; i < stopPoints.Count; i++)
        {
            Destroy(stopPoints[i]);
        }
    }

}
