/*
 * Holds a rigidbody asleep until a Player or another SetMassCenter object touches it, then lets
 * physics run and optionally pushes it every physics step. Start puts the body to sleep and moves
 * its center of mass to center. FixedUpdate puts the body back to sleep every step while
 * hasTriggerIn is false. Once the body is awake, FixedUpdate applies worldForce and a push along
 * directionForceForward, at forcePosition when one is set.
 */
using UnityEngine;

public class SetMassCenter : MonoBehaviour {
    public Vector3 worldForce = Vector3.up * -5f;
    public float directionForceStrength = 5f;
    public Transform center;
    public bool isAwake;
    public bool addForce = false;
    public Transform forcePosition;
    public Transform directionForceForward;
    private Rigidbody _rigidbody;
    public bool hasTriggerIn = false;
	// Use this for initialization
	void Start () {
        _rigidbody = GetComponent<Rigidbody>();
        _rigidbody.Sleep();
        SetMassCenterPosition();
        // Any value set in the inspector is overridden here, so every body starts held asleep.
        hasTriggerIn = false;
	}
    [ContextMenu("SetMassCenterPosition")]
    void SetMassCenterPosition()
    {
        // centerOfMass is in this body's local space, so center's localPosition matches it only
        // when center is a direct child.
        _rigidbody.centerOfMass = center.localPosition;  
    }
	void FixedUpdate () {
        if (!hasTriggerIn && !_rigidbody.IsSleeping())
        {
            _rigidbody.Sleep();
        }
        // Forces apply only while the body is awake; a zero worldForce or a missing
        // directionForceForward skips that part of the push.
        if (addForce && !_rigidbody.IsSleeping())
        {
            if (forcePosition == null)
            {
                if (worldForce != Vector3.zero)
                {
                    _rigidbody.AddForce(worldForce);
                }
                if (directionForceForward != null)
                {
                    _rigidbody.AddForce(directionForceForward.forward * directionForceStrength);
                }
            }
            else
            {
                if (worldForce != Vector3.zero)
                {
                    _rigidbody.AddForceAtPosition(worldForce, forcePosition.position);
                }
                if (directionForceForward != null)
                {
                    _rigidbody.AddForceAtPosition(directionForceForward.forward * directionForceStrength, forcePosition.position);
                }
            }

            if (!isAwake)
            {
                isAwake = true;
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        CheckTriggerEnter(other);
    }
    void OnCollisionEnter(Collision collision)
    {
        CheckTriggerEnter(collision.collider);
    }
    void CheckTriggerEnter(Collider other)
    {
        // Only the first qualifying contact matters; after it the flag stays true, and FixedUpdate
        // stops putting the body to sleep.
        if (hasTriggerIn)
        {
            return;
        }
        if (other.gameObject.tag == "Player" || other.GetComponent<SetMassCenter>() != null)
        {
            hasTriggerIn = true;
        }
    }
}
