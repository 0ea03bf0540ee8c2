/*
 * Animates a crowd character. It idles on "stand" and can be sent along a path of points by
 * WalkToTarget. Update then steers it point by point, follows each point's height, climbs on the
 * last leg and deactivates it at the end.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour {

    public string[] danceArray;
    public Transform[] walkPoints;
    public int nowPoint;

    public bool walkToTarget;

    void Start()
    {
        PlayDance();
    }

    void PlayDance()
    {
        // A random normalized start time between 0 and 0.9 puts each instance at a different point
        // in the "stand" clip.
        GetComponent<Animator>().Play("stand", -1, Random.Range(0.0f, 0.9f));
    }

    public void WalkToTarget(Transform[] points)
    {
        walkPoints = points;
        walkToTarget = true;
        GetComponent<Animator>().CrossFade("IdleWalk", 0.1f);
        // If the character sits on the positive local x side of the last point, it skips to the
        // second-to-last point; otherwise it snaps to the first point and walks on from nowPoint.
        if (walkPoints[walkPoints.Length - 1].InverseTransformPoint(transform.position).x > 0.0f)
        {
            nowPoint = walkPoints.Length - 2;
        }
        else
        {
            transform.position = walkPoints[0].position;
        }
    }

    void SetSpeed()
    {
        GetComponent<Animator>().speed = 1;
    }

    void Update()
    {
        if (walkToTarget)
        {
            // Pointing forward at the target only serves to read the yaw. The rotation is then
            // restored and turned toward that yaw-only rotation at up to 300 degrees per second.
            var quotetion = transform.rotation;
            transform.forward = walkPoints[nowPoint].position - transform.position;            
            Vector3 finalRota = new Vector3(0, transform.eulerAngles.y, 0);
            transform.rotation = quotetion;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(finalRota), 300 * Time.deltaTime);

            transform.Translate(0, 0, 1.0f * Time.deltaTime);
            // On the final leg the character rises 0.3 units per second instead of easing toward
            // the point's height.
            if (nowPoint == walkPoints.Length - 1)
                transform.Translate(0, 0.3f * Time.deltaTime, 0);
            else
                transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, walkPoints[nowPoint].position.y, Time.deltaTime), transform.position.z);
            // Arrival is judged on the XZ plane only, within 0.3 units, so height differences
            // don't delay advancing.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(walkPoints[nowPoint].position.x, walkPoints[nowPoint].position.z)) < 0.3f)
            {
                nowPoint++;

                if (nowPoint == walkPoints.Length - 1)
                {
                    GetComponent<Animator>().CrossFade("UphillWalk", 0.5f);
                }
                // Moving past the last index ends the walk and deactivates the object.
                if (nowPoint == walkPoints.Length)
                {
                    walkToTarget = false;
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
