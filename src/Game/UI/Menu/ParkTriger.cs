/*
 * Counts objects named ParkCube inside this trigger and remembers the last one to enter; ParkArea
 * reads both values. An exit clears target even if another ParkCube is still inside.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    public Transform target;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;

            target = other.transform;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            target = null;

        }
    }
}
