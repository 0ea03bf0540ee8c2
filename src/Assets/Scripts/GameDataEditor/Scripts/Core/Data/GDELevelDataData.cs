/*
 * Holds one level record with an unlock flag, a display name, a star count and a linked game-mode
 * record, all addressed by a record key. Values load in two layers. LoadFromDict reads defaults
 * from the record dictionary, then LoadFromSavedData replaces each with any value GDEDataManager
 * holds under key_field. Setters pass changed values back under the same composite key. Reset
 * methods restore defaults and reread them, and resetting the game-mode field also resets the
 * linked record's own fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
	/// <summary>
	/// Every field pairs a serialized backing field, a key constant, a property and a Reset method;
	/// the game-mode field holds a linked record object rather than a plain value.
	/// </summary>
	[Serializable]
	public class GDELevelDataData : IGDEData, IGDEPropertyIsunlock, IGDEPropertyItemGameMode, IGDEPropertyNowStars, IGDEPropertyShowName
	{
		[SerializeField] private bool _isunlock;
		[SerializeField] private string _showName;
		[SerializeField] private int _nowStars;
		[SerializeField] private GDEItemGameModeData _itemGameMode;
		/// <summary>
		/// Records built this way get their key later from LoadFromDict or LoadFromSavedData, which
		/// both assign _key before reading anything.
		/// </summary>
		public GDELevelDataData ()
		{
			_key = string.Empty;
		} 

		public GDELevelDataData (string key)
		{
			_key = key;
		}

		private static string isunlockKey = "isunlock";
		private static string showNameKey = "showName";
		private static string nowStarsKey = "nowStars";
		private static string itemGameModeKey = "itemGameMode";

		public bool isunlock
		{
			get { return _isunlock; }
			set {
				// Writes through to GDEDataManager only when the value changes, under the
				// composite key; for a record key "level1" the flag goes to "level1_isunlock".
				if (_isunlock != value) {
					_isunlock = value;
					GDEDataManager.SetBool (_key + "_" + isunlockKey, _isunlock);
				}
			}
		}

		public string showName
		{
			get { return _showName; }
			set {
				if (_showName != value) {
					_showName = value;
					GDEDataManager.SetString (_key + "_" + showNameKey, _showName);
				}
			}
		}

		public int nowStars
		{
			get { return _nowStars; }
			set {
				if (_nowStars != value) {
					_nowStars = value;
					GDEDataManager.SetInt (_key + "_" + nowStarsKey, _nowStars);
				}
			}
		}

		public GDEItemGameModeData itemGameMode
		{
			get { return _itemGameMode; }
			set {
				if (_itemGameMode != value) {
					_itemGameMode = value;
					// The linked record goes through SetCustom rather than a typed setter;
					// assigning the object already held makes no call.
					GDEDataManager.SetCustom <GDEItemGameModeData> (_key + "_" + itemGameModeKey, _itemGameMode);
				}
			}
		}

		public override void LoadFromDict (string dataKey, Dictionary <string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, the fields already in memory serve as the fallbacks for the
			// saved-data pass.
			if (dict == null) {
				LoadFromSavedData (dataKey);
			} else {
				dict.TryGetBool (isunlockKey, out _isunlock);
				dict.TryGetString (showNameKey, out _showName);
				dict.TryGetInt (nowStarsKey, out _nowStars);
				// The dictionary stores the linked record by its key string;
				// DataDictionary.TryGetCustom resolves that key to the record object.
				string itemGameModeKeyTemp;
				dict.TryGetString (itemGameModeKey, out itemGameModeKeyTemp);
				GDEDataManager.DataDictionary.TryGetCustom (itemGameModeKeyTemp, out _itemGameMode);
				// Runs after the dictionary reads so that saved values override the defaults just
				// read.
				LoadFromSavedData (dataKey);
			}
		} 


		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			// Each Get call takes the current field as its fallback, so a field with no saved
			// entry keeps what LoadFromDict gave it.
			_isunlock = GDEDataManager.GetBool (_key + "_" + isunlockKey, _isunlock);
			_showName = GDEDataManager.GetString (_key + "_" + showNameKey, _showName);
			_nowStars = GDEDataManager.GetInt (_key + "_" + nowStarsKey, _nowStars);
			_itemGameMode = GDEDataManager.GetCustom <GDEItemGameModeData> (_key + "_" + itemGameModeKey, _itemGameMode);
		}
		public void Reset_isunlock ()
		{
			// Restores the stored default, then rereads the record dictionary so the in-memory
			// field matches it; the field is set directly, so no SetBool call is made.
			GDEDataManager.ResetToDefault (_key, isunlockKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetBool (isunlockKey, out _isunlock);
		}

		public void Reset_showName ()
		{
			GDEDataManager.ResetToDefault (_key, showNameKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (showNameKey, out _showName);
		}

		public void Reset_nowStars ()
		{
			GDEDataManager.ResetToDefault (_key, nowStarsKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (nowStarsKey, out _nowStars);
		}

		public void Reset_itemGameMode ()
		{
			GDEDataManager.ResetToDefault (_key, itemGameModeKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			string itemGameModeKeyTemp;
			dict.TryGetString (itemGameModeKey, out itemGameModeKeyTemp);
			GDEDataManager.DataDictionary.TryGetCustom (itemGameModeKeyTemp, out _itemGameMode);
			// Assigning through the property calls SetCustom when GetCustom returns a different
			// object from the default just resolved; the linked record's own fields are then
			// reset.
			itemGameMode = GDEDataManager.GetCustom <GDEItemGameModeData> (_key + "_" + itemGameModeKey, _itemGameMode);
			itemGameMode.ResetAll ();
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault (_key, isunlockKey);
			GDEDataManager.ResetToDefault (_key, showNameKey);
			GDEDataManager.ResetToDefault (_key, nowStarsKey);
			GDEDataManager.ResetToDefault (_key, itemGameModeKey);
			// ResetToDefault above names only this record's key, so the linked game-mode record is
			// reset here; this repeats the ResetToDefault for itemGameModeKey.
			Reset_itemGameMode ();

			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			// ResetToDefault receives only key strings, so the fields are reloaded here: defaults
			// from the dictionary first, then any saved values on top.
			LoadFromDict (_key, dict);
		}


	}
}
