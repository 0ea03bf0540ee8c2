/*
 * Checks each frame whether a ParkCube sits inside the center trigger, touches none of the four
 * side triggers, and is nearly still, and times how long that lasts. After completeTime seconds it
 * marks success and removes the progress bar. It then sends ParkOK with the cube to this
 * GameObject and posts ParkCompleteSendMessge. Once succeed is set, Update returns at once.
 */
using UnityEngine;
public class ParkArea : MonoBehaviour
{
    public ParkTriger[] Sides;
    public ParkTriger center;

    public float angle;
    public float time;
    public float progress;
    public bool succeed = false;
    float targetSpeed;

    public ParkInfo bar;
    public float completeTime=2f;

    public string ParkCompleteSendMessge = "ParkComplete";
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (succeed) return;
        if (center.hitCount > 0&&!succeed)
        {

            // Speed is measured on the horizontal plane only, using the Rigidbody on the cube's
            // parent.
            Vector3 v = center.target.parent.GetComponent<Rigidbody>().velocity;
            v.y = 0;
            targetSpeed = v.magnitude;
            // Sides must hold at least four triggers. Any side contact, or a speed of 0.1 or more,
            // resets the timer to zero.
            if ( Sides[0].hitCount == 0 && Sides[1].hitCount == 0 && Sides[2].hitCount == 0 && Sides[3].hitCount == 0 && center.hitCount > 0 && targetSpeed < 0.1f)            {
                if (!bar)
                {
                    bar = (Instantiate(Resources.Load("ParkInfo")) as GameObject).GetComponent<ParkInfo>();
                }
                time += Time.deltaTime;
                if (time >= completeTime)
                {
                    time = completeTime;
                    succeed = true;
                    if (bar)
                    {
                        Destroy(bar.gameObject);
                    }
                    gameObject.SendMessage("ParkOK", center.target.gameObject, SendMessageOptions.DontRequireReceiver);
                    NotificationCenter.DefaultCenter.PostNotification(this,ParkCompleteSendMessge);
                }

                // progress is recomputed after this call, so the bar shows last frame's value. For
                // example, with completeTime 2 and time 1, the bar shows 0.5 one frame later.
                bar.SetBar(progress);
            }
            else
            {
                time = 0;

            }
            progress = time / completeTime;
        }
        else
        {
            // time is not reset here, so if the cube re-enters and stays still, the count
            // continues from where it stopped.
            if (bar)
            {
                Destroy(bar.gameObject);
            }
        }
    }
}
