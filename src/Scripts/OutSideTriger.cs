/*
 * Posts an "OutSide" notification through NotificationCenter's default center, with this component
 * as sender, each time a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class OutSideTriger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
        }
    }

    void OnDrawGizmos()
    {
        
    }
}
