/*
 * Turns a particle system's emission off while this object moves faster than 5 units per second,
 * and back to its starting rate otherwise. Start records the system's starting values before
 * Update begins changing the emission rate.
 */
using UnityEngine;

public class SmokePar : MonoBehaviour {
    public ParticleSystem smoke;
    public float speed;
    private float startSpeed;
    private float startLife;
    private float startemis;
    private Vector3 oldPosition;
    public float startSpeedScale=1f;
    public float startLifeScale=1f;
    public float emisScale = 1f;
	// Use this for initialization
	void Start () {
        oldPosition = transform.position;
        startSpeed = smoke.startSpeed;
        startLife = smoke.startLifetime;
        startemis = smoke.emissionRate;
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is frame displacement over frame time; for example, moving 0.2 units in 0.02 s
        // gives 10, which is above the threshold, so smoke stops.
        speed = ((transform.position-oldPosition)/Time.deltaTime).magnitude;
        oldPosition = transform.position;
        if (speed > 5f)
        {
            smoke.emissionRate = 0f;
        }
        else
        {
            smoke.emissionRate = startemis;
        }
	}
}
