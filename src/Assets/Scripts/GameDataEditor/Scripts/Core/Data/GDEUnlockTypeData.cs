/*
 * Holds a record with a single TypeName string. The value is read from the record dictionary and
 * then replaced by any value GDEDataManager has saved under key_TypeName. The setter writes
 * changes back under that key, and the reset methods restore the default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
	[Serializable]
	public class GDEUnlockTypeData : IGDEData, IGDEPropertyTypeName
	{
		[SerializeField] private string _TypeName;
		public GDEUnlockTypeData ()
		{
			_key = string.Empty;
		} 

		public GDEUnlockTypeData (string key)
		{
			_key = key;
		}

		private static string TypeNameKey = "TypeName";

		public string TypeName
		{
			get { return _TypeName; }
			set {
				// Writes only on change; with key "unlock1" the value goes to "unlock1_TypeName".
				if (_TypeName != value) {
					_TypeName = value;
					GDEDataManager.SetString (_key + "_" + TypeNameKey, _TypeName);
				}
			}
		}

		public override void LoadFromDict (string dataKey, Dictionary <string, object> dict)
		{
			_key = dataKey;
			if (dict == null) {
				LoadFromSavedData (dataKey);
			} else {
				// Runs before the saved-data pass so that a saved TypeName overrides the
				// dictionary value.
				dict.TryGetString (TypeNameKey, out _TypeName);
				LoadFromSavedData (dataKey);
			}
		} 


		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			_TypeName = GDEDataManager.GetString (_key + "_" + TypeNameKey, _TypeName);
		}
		public void Reset_TypeName ()
		{
			GDEDataManager.ResetToDefault (_key, TypeNameKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			// Reads the default back into the backing field directly, so no SetString call
			// follows.
			dict.TryGetString (TypeNameKey, out _TypeName);
		}

		public void ResetAll()
		{
			// There is no linked record to cascade into, so the one field is reset and then
			// reloaded through LoadFromDict.
			GDEDataManager.ResetToDefault (_key, TypeNameKey);

			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			LoadFromDict (_key, dict);
		}


	}
}
