/*
 * Cell view for one car in a looping car scroller. SetData stores the car record and redraws the
 * lock overlay, icon, gift marker and new-car flag from it. The owning delegate sets number,
 * garage and parentEnhancedScroller before SetData. On a tap, OnClick tweens the scroller so this
 * cell moves toward the centre, and JumpOver then reports the car index to the garage.
 */
using UnityEngine;
using GameDataEditor;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class BuyCarItemView : EnhancedScrollerCellView {
	private GDECarData _data;

	public Image view;
	private Vector3 sizeScale;
	private Vector2 sourceSize;
	public GameObject lockObj, giftImage;
	public GameObject additionCarFlag;
	public Garage garage;
	public int number;
	private int _number;
	public bool setNativeSize = true;
	public Vector2 viewSize = new Vector2 (90, 50);

	public void SetData(GDECarData data) {
		_data = data;
		RefreshCellView();
	}

	public override void RefreshCellView() {
		SetLock (!_data.isunlock);
		view.sprite = Resources.Load<Sprite> (UnlockTypePanel.GetIconPath (_data));
		view.SetNativeSize ();
		// With setNativeSize off, the native-sized sprite is scaled uniformly to fit inside
		// viewSize; for example, a native 180x50 in 90x50 gives scales 0.5 and 1.0, so min 0.5
		// makes it 90x25.
		if (!setNativeSize) {
			sourceSize = view.rectTransform.rect.size;
			sizeScale = new Vector3 (viewSize.x / sourceSize.x, viewSize.y / sourceSize.y, 0f);
			float _scale = Mathf.Min (sizeScale.x, sizeScale.y);
			sizeScale.z = _scale;
			view.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, sourceSize.x * _scale);
			view.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, sourceSize.y * _scale);
		}
		if (UnlockTypePanel.GiftUnlockAvailable (_data.unLockItem.unlockType)) {
			giftImage.SetActive (true);
		} else {
			giftImage.SetActive (false);
		}
		if (additionCarFlag != null) {
			additionCarFlag.SetActive (_data.showNewCarFlag);
		}
	}

	public void SetLock(bool isLock = true){
		lockObj.SetActive (isLock);
	}

	public void OnClick(){
		// The target index is dataIndex minus the scroller's centerNumber, wrapped by
		// NumberOfCells when negative; for example, dataIndex 1, centerNumber 2 and 12 cells give
		// -1, then 11.
		int item_sloat = this.dataIndex - this.parentEnhancedScroller.centerNumber;
		if (item_sloat < 0) {
			item_sloat = this.dataIndex - this.parentEnhancedScroller.centerNumber + this.parentEnhancedScroller.NumberOfCells;
		}
		// _number keeps the value from click time for JumpOver, which runs only after the 0.2
		// second tween.
		_number = number;
		this.parentEnhancedScroller.JumpToDataIndex (item_sloat,0,0,true,EnhancedScroller.TweenType.linear, 0.2f, JumpOver);
	}

	public void JumpOver(){
		garage.BuyCarDragEnd (_number);
	}
}
