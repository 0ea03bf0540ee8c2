/*
 * Cell view for one wheel or paint item, chosen by type, shown in a looping item scroller.
 * Refreshing sets the lock overlay, then tints the image for paint or loads and fits an icon for
 * wheels. A tap on a locked item opens an unlock prompt with its coin price. Every tap posts a
 * ChangeColor or ChangeWheel notification so the item is previewed. BuyYes pays coins and
 * WatchBuyOk unlocks after an ad; both flag the record unlocked. OnClick_Jump and JumpOver centre
 * the cell and report the item index to the garage.
 */
using UnityEngine;
using GameDataEditor;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class CarItemsView : EnhancedScrollerCellView {
	public GDEItemData _data;

	public Image view;
	private Vector3 sizeScale;
	private Vector2 sourceSize;
	public GameObject lockObj;

	public ItemType type;
	public enum ItemType{
		wheel,paint,
	}
	public Garage garage;

	public int number;

	private int _number;

	public bool setNativeSize = true;
	public Vector2 viewSize = new Vector2 (90, 50);

	public void SetData(GDEItemData data) {
		_data = data;
		RefreshCellView();
	}

	public override void RefreshCellView() {
		SetLock (!_data.isunlock);
		// Paint items show their colour as the image tint and never load a sprite.
		if (type == ItemType.paint) {
			view.color = _data.paintcolor;
		} else {
			view.sprite = Resources.Load<Sprite> (UnlockTypePanel.GetIconPath (_data));
			view.SetNativeSize ();
			// Uniform fit inside viewSize; for example, a native 60x100 in 90x50 gives scales 1.5
			// and 0.5, so min 0.5 makes it 30x50.
			if (!setNativeSize) {
				sourceSize = view.rectTransform.rect.size;
				sizeScale = new Vector3 (viewSize.x / sourceSize.x, viewSize.y / sourceSize.y, 0f);
				float _scale = Mathf.Min (sizeScale.x, sizeScale.y);
				sizeScale.z = _scale;
				view.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, sourceSize.x * _scale);
				view.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, sourceSize.y * _scale);
			}
		}
	}

	public void SetLock(bool isLock = true){
		lockObj.SetActive (isLock);
	}

	public void OnClick(){
		if (_data.isunlock) {
			WatchAdToUnlockItem.CloseInfo ();
		} else {
			if (type == ItemType.paint) {
				// The last two strings are the names of the private methods BuyYes and WatchBuyOk
				// below, which have no other callers in this class, so renaming them means
				// changing these strings too.
				WatchAdToUnlockItem.AddInfo (this.gameObject, "Do you wanna unlock this paint?", _data.unLockItem.coin.ToString (), "BuyYes", "WatchBuyOk");
			}
			if (type == ItemType.wheel) {
				WatchAdToUnlockItem.AddInfo (this.gameObject, "Do you wanna unlock this tyre?", _data.unLockItem.coin.ToString (), "BuyYes", "WatchBuyOk");
			}
		}
		// Runs for locked items as well, so the item is previewed before it is bought.
		ChangeData ();
	}

	private void ChangeData(){
		if (type == ItemType.paint) {
			NotificationCenter.DefaultCenter.PostNotification (this, "ChangeColor");
		}
		if (type == ItemType.wheel) {
			NotificationCenter.DefaultCenter.PostNotification (this, "ChangeWheel");
		}
	}

	private void WatchBuyOk(){		
		AnalyticsEvent.LogUnlockItemSuccessEvent (type.ToString (), "ByWatch Ad");
		// This path unlocks with no money check and no charge.
		_data.isunlock = true;
		SetLock (false);
		ChangeData (); 
		DarkTonic.MasterAudio.MasterAudio.PlaySound ("Buy");
	}

	private void BuyYes(){
		// On failure nothing is unlocked, and the info window gets the method names GoShop and
		// OnClick, both defined in this class.
		if (Main.CheckEnoughtMoney (_data.unLockItem)) {
			AnalyticsEvent.LogUnlockItemSuccessEvent (type.ToString (), "ByCoins");
			Main.PayMoeny (_data.unLockItem, true);
			_data.isunlock = true;
			SetLock (false);
			ChangeData (); 
		} else {
			InfoWindowsCtrl.AddInfo (this.gameObject, InfoWindowsCtrl.notenoughMoney, "GoShop", false, "OnClick");
		}
	}

	private void GoShop(){
		milaTor.Widget.WidgetManager.Instance.Push (milaTor.Widget.WidgetName.ShopPanle, true, false, false, false);
	}
	public void OnClick_Jump(){
		int item_sloat = this.dataIndex - this.parentEnhancedScroller.centerNumber;
		// Same wrap as in the car cell: a negative offset is raised by NumberOfCells.
		if (item_sloat < 0) {
			item_sloat = this.dataIndex - this.parentEnhancedScroller.centerNumber + this.parentEnhancedScroller.NumberOfCells;
		}
		_number = number;
		this.parentEnhancedScroller.JumpToDataIndex (item_sloat,0,0,true,EnhancedScroller.TweenType.linear, 0.2f, JumpOver);
	}

	public void JumpOver(){
		// Paint and wheel indices go to separate garage handlers.
		if (type == ItemType.paint) {
			garage.PaintDragEnd (_number);
		}
		if (type == ItemType.wheel) {
			garage.WheelDragEnd (_number);
		}
	}
}
