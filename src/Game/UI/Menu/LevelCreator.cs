/*
 * Context-menu tool that trims a level layout at random. It removes number random entries from
 * missionlist and places startpoint on one surviving mission object, raised 2.5 units. It then
 * removes one random entry from finallist and destroys every object still left in both lists.
 */
using UnityEngine;
using System.Collections.Generic;
public class LevelCreator : MonoBehaviour
{
    public List<GameObject> missionlist;
    public List<GameObject> finallist;

    public Transform startpoint;
    public int number = 4;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    [ContextMenu("CreatLevel")]
    void CreartLevel()
    {
        // missionlist must hold more than number entries, or the later pick of a start object has
        // nothing to index.
        for (int i = 0; i < number; i++)
        {
            missionlist.RemoveAt(Random.Range(0, missionlist.Count));
        }

        int inx = Random.Range(0, missionlist.Count);
        startpoint.position = missionlist[inx].transform.position;
        startpoint.rotation = missionlist[inx].transform.rotation;
        finallist.RemoveAt(Random.Range(0, finallist.Count));
        startpoint.Translate(0, 2.5f, 0);


        foreach (var sp in missionlist)
        {

            // DestroyImmediate also works outside play mode, where Destroy is not allowed.
            DestroyImmediate(sp);
        }
        foreach (var sp in finallist)
        {

            DestroyImmediate(sp);
        }
    }
}
