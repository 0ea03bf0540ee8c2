/*
 * Holds one item record's five fields (unlock flag, resouce and icon strings, paint colour and a
 * linked unLockItem record) and keeps them in step with GDEDataManager. Loading reads definition
 * values from a dictionary and then reads values saved per field under "key_field". Property
 * setters write changes back under those same keys. The Reset methods restore a field's default,
 * then reload it from the definition dictionary. _key must be set by a constructor or a load
 * before any setter or reset uses it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
	[Serializable]
	public class GDEItemData : IGDEData, IGDEPropertyIcon, IGDEPropertyIsunlock, IGDEPropertyPaintcolor, IGDEPropertyResouce, IGDEPropertyUnLockItem
	{
		[SerializeField] private bool _isunlock;
		[SerializeField] private string _resouce;
		[SerializeField] private string _icon;
		[SerializeField] private UnityEngine.Color _paintcolor;
		/// <summary>
		/// Another record, referred to by key in the definition data and resolved through
		/// GDEDataManager.DataDictionary.
		/// </summary>
		[SerializeField] private GDEUnLockItemData _unLockItem;
		public GDEItemData ()
		{
			_key = string.Empty;
		} 

		public GDEItemData (string key)
		{
			_key = key;
		}

		/// <summary>
		/// Field names, used both as dictionary keys and as suffixes of the saved-data keys.
		/// </summary>
		private static string isunlockKey = "isunlock";
		private static string resouceKey = "resouce";
		private static string iconKey = "icon";
		private static string paintcolorKey = "paintcolor";
		private static string unLockItemKey = "unLockItem";

		public bool isunlock
		{
			get { return _isunlock; }
			set {
				// Writes only when the value changes; with _key "sword", the saved key is
				// "sword_isunlock".
				if (_isunlock != value) {
					_isunlock = value;
					GDEDataManager.SetBool (_key + "_" + isunlockKey, _isunlock);
				}
			}
		}

		public string resouce
		{
			get { return _resouce; }
			set {
				if (_resouce != value) {
					_resouce = value;
					GDEDataManager.SetString (_key + "_" + resouceKey, _resouce);
				}
			}
		}

		public string icon
		{
			get { return _icon; }
			set {
				if (_icon != value) {
					_icon = value;
					GDEDataManager.SetString (_key + "_" + iconKey, _icon);
				}
			}
		}

		public UnityEngine.Color paintcolor
		{
			get { return _paintcolor; }
			set {
				if (_paintcolor != value) {
					_paintcolor = value;
					GDEDataManager.SetColor (_key + "_" + paintcolorKey, _paintcolor);
				}
			}
		}

		public GDEUnLockItemData unLockItem
		{
			get { return _unLockItem; }
			set {
				if (_unLockItem != value) {
					_unLockItem = value;
					// The linked record is saved through SetCustom under "key_unLockItem".
					GDEDataManager.SetCustom <GDEUnLockItemData> (_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}

		/// <summary>
		/// With no dictionary, only saved values are read. Otherwise the definition values come
		/// from dict first, and LoadFromSavedData then runs with those values already in the
		/// fields.
		/// </summary>
		public override void LoadFromDict (string dataKey, Dictionary <string, object> dict)
		{
			_key = dataKey;
			if (dict == null) {
				LoadFromSavedData (dataKey);
			} else {
				dict.TryGetBool (isunlockKey, out _isunlock);
				dict.TryGetString (resouceKey, out _resouce);
				dict.TryGetString (iconKey, out _icon);
				dict.TryGetColor (paintcolorKey, out _paintcolor);
				// The dictionary holds only the linked record's key, and the record itself is
				// looked up in GDEDataManager.DataDictionary.
				string unLockItemKeyTemp;
				dict.TryGetString (unLockItemKey, out unLockItemKeyTemp);
				GDEDataManager.DataDictionary.TryGetCustom (unLockItemKeyTemp, out _unLockItem);
				LoadFromSavedData (dataKey);
			}
		} 


		/// <summary>
		/// Each read passes the field's current value alongside the key "dataKey_field", so values
		/// loaded from a dictionary reach the Get calls as their second argument.
		/// </summary>
		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			_isunlock = GDEDataManager.GetBool (_key + "_" + isunlockKey, _isunlock);
			_resouce = GDEDataManager.GetString (_key + "_" + resouceKey, _resouce);
			_icon = GDEDataManager.GetString (_key + "_" + iconKey, _icon);
			_paintcolor = GDEDataManager.GetColor (_key + "_" + paintcolorKey, _paintcolor);
			_unLockItem = GDEDataManager.GetCustom <GDEUnLockItemData> (_key + "_" + unLockItemKey, _unLockItem);
		}
		/// <summary>
		/// Restores the saved field to its default, then refreshes the in-memory field from the
		/// definition dictionary for _key; the other single-field resets follow the same steps.
		/// </summary>
		public void Reset_isunlock ()
		{
			GDEDataManager.ResetToDefault (_key, isunlockKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetBool (isunlockKey, out _isunlock);
		}

		public void Reset_resouce ()
		{
			GDEDataManager.ResetToDefault (_key, resouceKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (resouceKey, out _resouce);
		}

		public void Reset_icon ()
		{
			GDEDataManager.ResetToDefault (_key, iconKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (iconKey, out _icon);
		}

		public void Reset_paintcolor ()
		{
			GDEDataManager.ResetToDefault (_key, paintcolorKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetColor (paintcolorKey, out _paintcolor);
		}

		public void Reset_unLockItem ()
		{
			GDEDataManager.ResetToDefault (_key, unLockItemKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			string unLockItemKeyTemp;
			dict.TryGetString (unLockItemKey, out unLockItemKeyTemp);
			GDEDataManager.DataDictionary.TryGetCustom (unLockItemKeyTemp, out _unLockItem);
			// Assigning through the property rather than the field lets its setter save the record
			// when it differs.
			unLockItem = GDEDataManager.GetCustom <GDEUnLockItemData> (_key + "_" + unLockItemKey, _unLockItem);
			// Also resets the linked record's own fields, not just the reference to it.
			unLockItem.ResetAll ();
		}

		/// <summary>
		/// Resets all five saved fields and the linked record, then reloads every field through
		/// LoadFromDict.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault (_key, isunlockKey);
			GDEDataManager.ResetToDefault (_key, unLockItemKey);
			GDEDataManager.ResetToDefault (_key, resouceKey);
			GDEDataManager.ResetToDefault (_key, iconKey);
			GDEDataManager.ResetToDefault (_key, paintcolorKey);
			Reset_unLockItem ();

			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			LoadFromDict (_key, dict);
		}


	}
}
