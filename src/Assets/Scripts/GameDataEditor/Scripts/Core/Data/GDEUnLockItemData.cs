/*
 * Holds one unlockable item record with coin, good count, two list-order numbers, purchase id and
 * first-purchase-unlock strings, and linked unlock-type and item-type records. Each field loads in
 * two layers. The record dictionary is read first, then GDEDataManager's saved value under
 * key_field replaces it when present. Setters write changed values back under that composite key.
 * Reset methods restore one default or all of them, and resetting a linked field also resets the
 * linked record's own fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
	/// <summary>
	/// Each of the eight fields pairs a serialized backing field, a key constant, a property and a
	/// Reset method.
	/// </summary>
	[Serializable]
	public class GDEUnLockItemData : IGDEData, IGDEPropertyCoin, IGDEPropertyFirstPurchaseListOrder, IGDEPropertyFirstPurchaseUnlock, IGDEPropertyGoodCount, IGDEPropertyItemType, IGDEPropertyOutletsPurchaseListOrder, IGDEPropertyPurchaseId, IGDEPropertyUnlockType
	{
		[SerializeField] private int _coin;
		[SerializeField] private int _goodCount;
		[SerializeField] private string _firstPurchaseUnlock;
		/// <summary>
		/// Holds the resolved record object; the record dictionary itself stores only that record's
		/// key string.
		/// </summary>
		[SerializeField] private GDEUnlockTypeData _unlockType;
		[SerializeField] private string _purchaseId;
		[SerializeField] private GDEItemTypeData _itemType;
		[SerializeField] private int _firstPurchaseListOrder;
		[SerializeField] private int _outletsPurchaseListOrder;
		/// <summary>
		/// Records built this way receive their key from LoadFromDict or LoadFromSavedData, which
		/// both assign _key first.
		/// </summary>
		public GDEUnLockItemData ()
		{
			_key = string.Empty;
		} 

		public GDEUnLockItemData (string key)
		{
			_key = key;
		}

		/// <summary>
		/// These names serve both as keys inside the record dictionary and as suffixes of the
		/// saved-data keys, so renaming one makes GetInt and its kin look under a new key and miss
		/// values saved under the old one.
		/// </summary>
		private static string coinKey = "coin";
		private static string goodCountKey = "goodCount";
		private static string firstPurchaseUnlockKey = "firstPurchaseUnlock";
		private static string unlockTypeKey = "unlockType";
		private static string purchaseIdKey = "purchaseId";
		private static string itemTypeKey = "itemType";
		private static string firstPurchaseListOrderKey = "firstPurchaseListOrder";
		private static string outletsPurchaseListOrderKey = "outletsPurchaseListOrder";

		public int coin
		{
			get { return _coin; }
			set {
				// Example: with key "car1", setting coin from 100 to 200 calls SetInt("car1_coin",
				// 200); setting 200 again makes no call.
				if (_coin != value) {
					_coin = value;
					GDEDataManager.SetInt (_key + "_" + coinKey, _coin);
				}
			}
		}

		public int goodCount
		{
			get { return _goodCount; }
			set {
				if (_goodCount != value) {
					_goodCount = value;
					GDEDataManager.SetInt (_key + "_" + goodCountKey, _goodCount);
				}
			}
		}

		public string firstPurchaseUnlock
		{
			get { return _firstPurchaseUnlock; }
			set {
				// String != compares by value, so assigning an equal string built elsewhere, or
				// null over null, makes no call.
				if (_firstPurchaseUnlock != value) {
					_firstPurchaseUnlock = value;
					GDEDataManager.SetString (_key + "_" + firstPurchaseUnlockKey, _firstPurchaseUnlock);
				}
			}
		}

		public GDEUnlockTypeData unlockType
		{
			get { return _unlockType; }
			set {
				// Linked records are written with SetCustom; assigning the object already held
				// makes no call.
				if (_unlockType != value) {
					_unlockType = value;
					GDEDataManager.SetCustom <GDEUnlockTypeData> (_key + "_" + unlockTypeKey, _unlockType);
				}
			}
		}

		public string purchaseId
		{
			get { return _purchaseId; }
			set {
				if (_purchaseId != value) {
					_purchaseId = value;
					GDEDataManager.SetString (_key + "_" + purchaseIdKey, _purchaseId);
				}
			}
		}

		public GDEItemTypeData itemType
		{
			get { return _itemType; }
			set {
				if (_itemType != value) {
					_itemType = value;
					GDEDataManager.SetCustom <GDEItemTypeData> (_key + "_" + itemTypeKey, _itemType);
				}
			}
		}

		public int firstPurchaseListOrder
		{
			get { return _firstPurchaseListOrder; }
			set {
				// Same change-only write as coin, under key_firstPurchaseListOrder.
				if (_firstPurchaseListOrder != value) {
					_firstPurchaseListOrder = value;
					GDEDataManager.SetInt (_key + "_" + firstPurchaseListOrderKey, _firstPurchaseListOrder);
				}
			}
		}

		public int outletsPurchaseListOrder
		{
			get { return _outletsPurchaseListOrder; }
			set {
				if (_outletsPurchaseListOrder != value) {
					_outletsPurchaseListOrder = value;
					GDEDataManager.SetInt (_key + "_" + outletsPurchaseListOrderKey, _outletsPurchaseListOrder);
				}
			}
		}

		public override void LoadFromDict (string dataKey, Dictionary <string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, only the saved-data pass runs, using the current fields as
			// fallbacks.
			if (dict == null) {
				LoadFromSavedData (dataKey);
			} else {
				dict.TryGetInt (coinKey, out _coin);
				dict.TryGetInt (goodCountKey, out _goodCount);
				dict.TryGetString (firstPurchaseUnlockKey, out _firstPurchaseUnlock);
				// Linked records appear in the dictionary as key strings; each is read first and
				// then resolved to an object through DataDictionary.TryGetCustom.
				string unlockTypeKeyTemp;
				dict.TryGetString (unlockTypeKey, out unlockTypeKeyTemp);
				GDEDataManager.DataDictionary.TryGetCustom (unlockTypeKeyTemp, out _unlockType);
				dict.TryGetString (purchaseIdKey, out _purchaseId);
				string itemTypeKeyTemp;
				dict.TryGetString (itemTypeKey, out itemTypeKeyTemp);
				GDEDataManager.DataDictionary.TryGetCustom (itemTypeKeyTemp, out _itemType);
				dict.TryGetInt (firstPurchaseListOrderKey, out _firstPurchaseListOrder);
				dict.TryGetInt (outletsPurchaseListOrderKey, out _outletsPurchaseListOrder);
				// Runs last so that saved values take precedence over the dictionary defaults just
				// read.
				LoadFromSavedData (dataKey);
			}
		} 


		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			// Each Get passes the current field as fallback, so fields with no saved entry keep
			// their dictionary values.
			_coin = GDEDataManager.GetInt (_key + "_" + coinKey, _coin);
			_goodCount = GDEDataManager.GetInt (_key + "_" + goodCountKey, _goodCount);
			_firstPurchaseUnlock = GDEDataManager.GetString (_key + "_" + firstPurchaseUnlockKey, _firstPurchaseUnlock);
			// GetCustom gets the linked record just resolved as its fallback, so without a saved
			// entry the dictionary's link stays.
			_unlockType = GDEDataManager.GetCustom <GDEUnlockTypeData> (_key + "_" + unlockTypeKey, _unlockType);
			_purchaseId = GDEDataManager.GetString (_key + "_" + purchaseIdKey, _purchaseId);
			_itemType = GDEDataManager.GetCustom <GDEItemTypeData> (_key + "_" + itemTypeKey, _itemType);
			_firstPurchaseListOrder = GDEDataManager.GetInt (_key + "_" + firstPurchaseListOrderKey, _firstPurchaseListOrder);
			_outletsPurchaseListOrder = GDEDataManager.GetInt (_key + "_" + outletsPurchaseListOrderKey, _outletsPurchaseListOrder);
		}
		public void Reset_coin ()
		{
			// Restores the stored default, then rereads it from the record dictionary straight
			// into the backing field, bypassing the setter and its SetInt call.
			GDEDataManager.ResetToDefault (_key, coinKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (coinKey, out _coin);
		}

		public void Reset_goodCount ()
		{
			GDEDataManager.ResetToDefault (_key, goodCountKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (goodCountKey, out _goodCount);
		}

		public void Reset_firstPurchaseUnlock ()
		{
			GDEDataManager.ResetToDefault (_key, firstPurchaseUnlockKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (firstPurchaseUnlockKey, out _firstPurchaseUnlock);
		}

		public void Reset_unlockType ()
		{
			GDEDataManager.ResetToDefault (_key, unlockTypeKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			string unlockTypeKeyTemp;
			dict.TryGetString (unlockTypeKey, out unlockTypeKeyTemp);
			GDEDataManager.DataDictionary.TryGetCustom (unlockTypeKeyTemp, out _unlockType);
			// Unlike the plain fields, this goes through the property, which calls SetCustom when
			// GetCustom returns a different object from the default just resolved; the linked
			// unlock-type record is then reset as well.
			unlockType = GDEDataManager.GetCustom <GDEUnlockTypeData> (_key + "_" + unlockTypeKey, _unlockType);
			unlockType.ResetAll ();
		}

		public void Reset_purchaseId ()
		{
			GDEDataManager.ResetToDefault (_key, purchaseIdKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (purchaseIdKey, out _purchaseId);
		}

		public void Reset_itemType ()
		{
			GDEDataManager.ResetToDefault (_key, itemTypeKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			string itemTypeKeyTemp;
			dict.TryGetString (itemTypeKey, out itemTypeKeyTemp);
			GDEDataManager.DataDictionary.TryGetCustom (itemTypeKeyTemp, out _itemType);
			// Same steps as Reset_unlockType for the item-type link, ending with the linked
			// record's own ResetAll.
			itemType = GDEDataManager.GetCustom <GDEItemTypeData> (_key + "_" + itemTypeKey, _itemType);
			itemType.ResetAll ();
		}

		public void Reset_firstPurchaseListOrder ()
		{
			GDEDataManager.ResetToDefault (_key, firstPurchaseListOrderKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (firstPurchaseListOrderKey, out _firstPurchaseListOrder);
		}

		public void Reset_outletsPurchaseListOrder ()
		{
			// Same pattern as Reset_coin for the outlets list order.
			GDEDataManager.ResetToDefault (_key, outletsPurchaseListOrderKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (outletsPurchaseListOrderKey, out _outletsPurchaseListOrder);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault (_key, coinKey);
			GDEDataManager.ResetToDefault (_key, goodCountKey);
			GDEDataManager.ResetToDefault (_key, firstPurchaseUnlockKey);
			GDEDataManager.ResetToDefault (_key, unlockTypeKey);
			GDEDataManager.ResetToDefault (_key, purchaseIdKey);
			GDEDataManager.ResetToDefault (_key, itemTypeKey);
			GDEDataManager.ResetToDefault (_key, firstPurchaseListOrderKey);
			GDEDataManager.ResetToDefault (_key, outletsPurchaseListOrderKey);
			// Cascades into both linked records, which the key-only ResetToDefault calls above do
			// not reach; their ResetToDefault calls run a second time inside.
			Reset_unlockType ();
			Reset_itemType ();

			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			// Refreshes all eight fields, defaults from the dictionary first and saved values on
			// top.
			LoadFromDict (_key, dict);
		}


	}
}
