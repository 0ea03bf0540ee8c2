/*
 * Keeps two images in step with the Toggle on the same object. The on image shows its active look
 * while the toggle is on, and the off image while it is off. Each image either swaps between its
 * two sprites or, if either sprite is missing, has its GameObject switched on or off.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class ONOFF : MonoBehaviour
{
	public Image on;
	public Sprite onActivateSprite;
	public Sprite onNoActivateSprite;

	public Image off;
	public Sprite offActivateSprite;
	public Sprite offNoActivateSprite;

    Toggle toggle;


	void Start ()
	{
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(SetState);
        SetState(toggle.isOn);
	}


	public void SetState (bool stateValue)
	{
		SetState(on, onActivateSprite, onNoActivateSprite, stateValue);
		SetState(off, offActivateSprite, offNoActivateSprite, !stateValue);
	}

	static void SetState (Image stateFlag, Sprite activeSprite, Sprite noActiveSprite, bool targetActiveFlag)
	{
		if (stateFlag == null)
			return;
		if (activeSprite != null && noActiveSprite != null)
		{
			stateFlag.sprite = targetActiveFlag ? activeSprite : noActiveSprite;
			stateFlag.SetNativeSize();
		}
		else if (stateFlag.gameObject.activeSelf != targetActiveFlag)
			stateFlag.gameObject.SetActive(targetActiveFlag);

	}
}
