/*
 * Lets V and C switch riding on and off: each key starts a fade that is told to call DoRide or
 * DoUnRide on this object. Those methods toggle the car's VehicleController.isCanUse and post
 * RideCar or UnRideCar with this trigger stored under "RideCar". havePeople follows collider enter
 * and exit on this trigger.
 */
using UnityEngine;
using System.Collections;

public class GoUpTriger : MonoBehaviour {
    public GameObject car;
    public bool havePeople;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.V))
        {
            // The method name string handed to DoFade must match DoRide below.
            FadeEffect.DoFade(1,gameObject,"DoRide",0);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1,gameObject,"DoUnRide",0);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
        }
	}

    void DoUnRide()
    {
        var param = new Hashtable();
        param.Add("RideCar", this);
        
        car.GetComponent<VehicleController>().isCanUse = false;
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", param);
    }

    void DoRide()
    {
        car.GetComponent<VehicleController>().isCanUse = true;
        var param = new Hashtable();
        param.Add("RideCar", this);
        
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", param);
    }

    void OnTriggerEnter(Collider other)
    {
        // Any collider counts, and any exit clears the flag.
        havePeople = true;
    }

    void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
