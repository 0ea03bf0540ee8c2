/*
 * Holds one shop record of the game data: a hot flag, an icon string, and a nested
 * GDEUnLockItemData. Values load first from a definition dictionary and then from GDEDataManager
 * saved data keyed as _key + "_" + field name. Setters write changes back immediately, and the
 * Reset methods restore defaults through GDEDataManager and reload the fields.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	[System.Serializable]
	public class GDEShopData : IGDEData
		, IGDEPropertyHotFlag
		, IGDEPropertyIcon
		, IGDEPropertyUnLockItem
	{
		///This empty constructor is required to create objects from the data file
		public GDEShopData()
		{
			_key = string.Empty;
		}
		
		///This constructor is required for data objects being added through the UnityEditor
		public GDEShopData(string key)
		{
			_key = key;
		}
		
		[UnityEngine.SerializeField]
		private bool _hotFlag;

		[UnityEngine.SerializeField]
		private string _icon;

		[UnityEngine.SerializeField]
		private GDEUnLockItemData _unLockItem;



		private static string hotFlagKey = "hotFlag";

		private static string iconKey = "icon";

		private static string unLockItemKey = "unLockItem";


		public bool hotFlag
		{
			get
			{
				return _hotFlag;
			}
			set
			{
				if(_hotFlag != value)
				{
					_hotFlag = value;
					GDEDataManager.SetBool(_key + "_" + hotFlagKey, _hotFlag);
				}
			}
		}
		
		public string icon
		{
			get
			{
				return _icon;
			}
			set
			{
				if(_icon != value)
				{
					_icon = value;
					GDEDataManager.SetString(_key + "_" + iconKey, _icon);
				}
			}
		}
		
		public GDEUnLockItemData unLockItem
		{
			get
			{
				return _unLockItem;
			}
			set
			{
				if(_unLockItem != value)
				{
					_unLockItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}
		/// <summary>
		/// If a dictionary is given, its values are read first. LoadFromSavedData then runs with
		/// those values as the second argument of each lookup.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
				_key = dataKey;
				
				if(dict == null)
				{
					LoadFromSavedData(dataKey);
				}
				else
				{
					dict.TryGetBool(hotFlagKey, out _hotFlag);
					dict.TryGetString(iconKey, out _icon);
					string unLockItem;
					dict.TryGetString(unLockItemKey, out unLockItem);
					// The dictionary stores the unlock record's key string. TryGetCustom turns
					// that key into the object held in _unLockItem.
					GDEDataManager.DataDictionary.TryGetCustom(unLockItem, out _unLockItem);
					
					LoadFromSavedData(dataKey);
				}
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
				_key = dataKey;
				_hotFlag = GDEDataManager.GetBool(_key + "_" + hotFlagKey, _hotFlag);
				_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
				_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
		}
		
		
		#region Reset Methods
			/// <summary>
			/// Resets the stored value, fetches the dictionary again, and writes the field
			/// directly, so no SetBool call follows.
			/// </summary>
			public void Reset_hotFlag()
			{
				GDEDataManager.ResetToDefault(_key, hotFlagKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetBool(hotFlagKey, out _hotFlag);
			}
		public void Reset_icon()
			{
				GDEDataManager.ResetToDefault(_key, iconKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(iconKey, out _icon);
			}
		public void Reset_unLockItem()
			{ 
				GDEDataManager.ResetToDefault(_key, unLockItemKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				string customKey;
				dict.TryGetString(unLockItemKey, out customKey);
				GDEDataManager.DataDictionary.TryGetCustom(customKey, out _unLockItem);
				// The setter calls SetCustom only if GetCustom returns a record other than the one
				// just resolved. The nested record's own ResetAll then runs on whichever record is
				// held.
				unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				unLockItem.ResetAll();
			}

		/// <summary>
		/// Resets all three field keys, then the nested unlock record, and finally reloads every
		/// field through LoadFromDict so the object matches the reset data.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, hotFlagKey);
			Reset_unLockItem();
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
		#endregion
	}
}
