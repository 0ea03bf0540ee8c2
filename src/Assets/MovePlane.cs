/*
 * A moving platform that starts looping through points one second after a Player-tagged collider
 * enters its trigger. It carries that rider by translating the rider's root by the platform's own
 * velocity. Update moves the platform and measures moveVecSpeed from each frame's displacement.
 * FixedUpdate applies that velocity to the target's root until the same player leaves the trigger.
 */
using UnityEngine;

public class MovePlane : MonoBehaviour {
    public GameObject target;
    public Transform[] points;
    public float speed;
    public int nowIndex=0;
    public Vector3 moveVecSpeed;
    public bool move=false;
    private Vector3 oldPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (move)
        {
            transform.position = Vector3.MoveTowards(transform.position, points[nowIndex].position, speed * Time.deltaTime);
            // A waypoint counts as reached within 0.1 units, and the index wraps to 0 after the
            // last one, so the path loops.
            if (Vector3.Distance(transform.position, points[nowIndex].position) < 0.1f)
            {
                nowIndex++;
                if (nowIndex >= points.Length)
                {
                    nowIndex = 0;
                }
            }
        }

        // This is measured every frame even while move is false, so it falls to zero when the
        // platform stops. oldPosition starts at the origin, so the first frame's value is position
        // divided by frame time.
        moveVecSpeed = (transform.position - oldPosition)/Time.deltaTime;
        oldPosition = transform.position;

	}

    void FixedUpdate()
    {
        if (target != null)
        {
            // Moving the root shifts the whole rider hierarchy. Inside FixedUpdate, Time.deltaTime
            // is the fixed step, which turns the velocity back into per-step displacement.
            target.transform.root.Translate(moveVecSpeed * Time.deltaTime, Space.World);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        if (points.Length > 0)
        {
            for (int i = 0; i < points.Length; i++)
            {
                if (i != points.Length - 1)
                {
                    Gizmos.DrawLine(points[i].position, points[i + 1].position);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="Player")
        { 
            target = other.gameObject;
            Invoke("SetMove",1f);
        }
    }


    void SetMove()
    {
        move = true;
    }

    void OnTriggerExit(Collider other)
    {
        // The target is cleared only when the exiting object is the current target, so a different
        // Player collider leaving does not drop it.
        if (other.gameObject.tag == "Player" && target != null && (target == other.gameObject))
        {
            target = null;
        }
    }
}
