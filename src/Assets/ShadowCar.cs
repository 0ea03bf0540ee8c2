/*
 * Replays a list of positions. Start places the object at positions[nowIndex] and aims it at the
 * next point, and Update moves toward that target. Every 25 physics steps, FixedUpdate advances
 * the target until the last point.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowCar : MonoBehaviour {
  
    public List<Vector3> positions;

    public int nowIndex;

    public int jicount;
    public Vector3 nowTarget;
    public Vector3 oldTarget;
    public float speed;
    // Use this for initialization
	void Start () {
        transform.position = positions[nowIndex];
        oldTarget = positions[nowIndex];
        nowIndex++;
        nowTarget = positions[nowIndex];
        // Speed makes each segment take 0.5 s; for example, points 10 units apart give a speed of
        // 20. Start needs at least nowIndex + 2 positions.
        speed = Vector3.Distance(oldTarget, nowTarget) / 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.MoveTowards(transform.position, nowTarget, speed * Time.deltaTime);
	}

  

    void FixedUpdate()
    {
        jicount++;
        // Stepping every 25 fixed updates matches the 0.5 s segment time at Unity's default 0.02 s
        // fixed step.
        if (jicount == 25 && nowIndex < positions.Count - 1)
        {
            jicount = 0;
            oldTarget = positions[nowIndex];
            nowIndex++;
            nowTarget = positions[nowIndex];
            speed = Vector3.Distance(oldTarget, nowTarget) / 0.5f;
        }
    }
}
