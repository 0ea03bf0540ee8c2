/*
 * A collectible that spins about its Y axis while on screen and near the player's car. The first
 * Player-tagged collider to enter its trigger while the game is neither won nor lost consumes it.
 * Consuming it detaches and shows the effect object, destroys the item, posts postMessage through
 * NotificationCenter and plays eatSound.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class EatItem : MonoBehaviour {
	public bool hasEat=false;

	public bool visible=false;

	public EatItemType itemType;

	//rotation
	public float rotationSpeed=300f;
	public float rotationMaxDistance=50f;

	public string postMessage=string.Empty;
	public string eatSound=string.Empty;

	public GameObject  effectItem;

	Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (visible) {

			// The car's transform is fetched on first need and cached once the game rule instance
			// exists.
			if (target == null && CarParkGameRule.instance!=null) {
				target = CarParkGameRule.instance.userCar.transform;
			}

			if (target == null) {
				return;
			}

			// Only the Z distance is compared, so items far ahead or behind stop spinning whatever
			// their X position.
			if (Mathf.Abs (transform.position.z - target.position.z) > rotationMaxDistance) {
				return;
			}

			transform.Rotate (0, rotationSpeed * Time.deltaTime, 0);
		}
	}

	void OnBecameVisible() {
		visible = true;
	}

	void OnBecameInvisible() {
		visible = false;
	}

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other){
		if (CarParkGameRule.instance == null) {
			return;
		}

		if (hasEat||CarParkGameRule.instance.isFail || CarParkGameRule.instance.isWin) {
			return;
		}

		if (other.gameObject.tag == "Player") {
			hasEat = true;

			//effect show
			if (effectItem != null) {
				// The effect is moved to the item's parent so it is not destroyed along with the
				// item. Destroy takes effect at the end of the frame, so the notification and
				// sound below still run.
				effectItem.transform.parent = transform.parent;
				effectItem.SetActive (true);
			}

			Destroy (gameObject);

			NotificationCenter.DefaultCenter.PostNotification (this, postMessage);

			MasterAudio.PlaySound (eatSound);
		}
	}
}
