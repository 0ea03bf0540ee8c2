/*
 * Holds one scene record of the game data: thirteen plain values (bool, int, float and string)
 * plus two nested records, GDEItemGameModeData and GDEUnLockItemData. LoadFromDict fills the
 * fields from a definition dictionary, then LoadFromSavedData overlays values stored in
 * GDEDataManager under keys of the form _key + "_" + field name. Each property setter writes its
 * new value back to GDEDataManager straight away. The Reset methods call
 * GDEDataManager.ResetToDefault for one or all fields, then copy the values from the dictionary
 * back into the fields.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	[System.Serializable]
	public class GDESceneDataData : IGDEData
		, IGDEPropertyBottomTexture
		, IGDEPropertyCliffTexture
		, IGDEPropertyGroundTexture
		, IGDEPropertyIcon
		, IGDEPropertyInfo
		, IGDEPropertyIsunlock
		, IGDEPropertyItemGameMode
		, IGDEPropertyItemSkin
		, IGDEPropertyLight
		, IGDEPropertyRoadTexture
		, IGDEPropertySceneName
		, IGDEPropertySceneShowName
		, IGDEPropertyTwoTexture
		, IGDEPropertyUnLockItem
		, IGDEPropertyViewId
	{
		///This empty constructor is required to create objects from the data file
		public GDESceneDataData()
		{
			// The key stays empty until LoadFromDict or LoadFromSavedData assigns one, so a setter
			// called before then builds keys like "" + "_" + "viewId" = "_viewId".
			_key = string.Empty;
		}
		
		///This constructor is required for data objects being added through the UnityEditor
		public GDESceneDataData(string key)
		{
			// This key becomes the prefix of every saved-data key this object reads or writes.
			_key = key;
		}
		
		/// <summary>
		/// The backing fields hold the current values. The loaders and Reset methods assign them
		/// directly, which bypasses the setters and their GDEDataManager writes.
		/// </summary>
		[UnityEngine.SerializeField]
		private bool _isunlock;

		[UnityEngine.SerializeField]
		private int _viewId;

		[UnityEngine.SerializeField]
		private int _itemSkin;

		[UnityEngine.SerializeField]
		private float _light;

		[UnityEngine.SerializeField]
		private string _sceneName;

		[UnityEngine.SerializeField]
		private string _icon;

		[UnityEngine.SerializeField]
		private string _roadTexture;

		[UnityEngine.SerializeField]
		private string _cliffTexture;

		[UnityEngine.SerializeField]
		private string _groundTexture;

		[UnityEngine.SerializeField]
		private string _twoTexture;

		[UnityEngine.SerializeField]
		private string _bottomTexture;

		[UnityEngine.SerializeField]
		private string _info;

		[UnityEngine.SerializeField]
		private string _sceneShowName;

		/// <summary>
		/// This field holds the resolved object. The definition dictionary stores only a key
		/// string, which LoadFromDict and Reset_itemGameMode look up in
		/// GDEDataManager.DataDictionary.
		/// </summary>
		[UnityEngine.SerializeField]
		private GDEItemGameModeData _itemGameMode;

		[UnityEngine.SerializeField]
		private GDEUnLockItemData _unLockItem;



		/// <summary>
		/// Each name has two uses: it indexes the definition dictionary and it forms the suffix of
		/// the saved-data key. Renaming one changes both lookups.
		/// </summary>
		private static string isunlockKey = "isunlock";

		private static string viewIdKey = "viewId";

		private static string itemSkinKey = "itemSkin";

		private static string lightKey = "light";

		private static string sceneNameKey = "sceneName";

		private static string iconKey = "icon";

		private static string roadTextureKey = "roadTexture";

		private static string cliffTextureKey = "cliffTexture";

		private static string groundTextureKey = "groundTexture";

		private static string twoTextureKey = "twoTexture";

		private static string bottomTextureKey = "bottomTexture";

		private static string infoKey = "info";

		private static string sceneShowNameKey = "sceneShowName";

		private static string itemGameModeKey = "itemGameMode";

		private static string unLockItemKey = "unLockItem";


		public bool isunlock
		{
			get
			{
				return _isunlock;
			}
			set
			{
				// The write happens only on change, so assigning isunlock its current value makes
				// no GDEDataManager call.
				if(_isunlock != value)
				{
					_isunlock = value;
					GDEDataManager.SetBool(_key + "_" + isunlockKey, _isunlock);
				}
			}
		}
		
		public int viewId
		{
			get
			{
				return _viewId;
			}
			set
			{
				if(_viewId != value)
				{
					_viewId = value;
					GDEDataManager.SetInt(_key + "_" + viewIdKey, _viewId);
				}
			}
		}
		
		public int itemSkin
		{
			get
			{
				return _itemSkin;
			}
			set
			{
				if(_itemSkin != value)
				{
					_itemSkin = value;
					GDEDataManager.SetInt(_key + "_" + itemSkinKey, _itemSkin);
				}
			}
		}
		
		public float light
		{
			get
			{
				return _light;
			}
			set
			{
				// This is exact float equality, so 0.5f replaced by 0.5000001f counts as a change
				// and is written.
				if(_light != value)
				{
					_light = value;
					GDEDataManager.SetFloat(_key + "_" + lightKey, _light);
				}
			}
		}
		
		public string sceneName
		{
			get
			{
				return _sceneName;
			}
			set
			{
				// String != in C# compares characters, so assigning a different string instance
				// with the same text writes nothing.
				if(_sceneName != value)
				{
					_sceneName = value;
					GDEDataManager.SetString(_key + "_" + sceneNameKey, _sceneName);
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
		
		public string roadTexture
		{
			get
			{
				return _roadTexture;
			}
			set
			{
				if(_roadTexture != value)
				{
					_roadTexture = value;
					GDEDataManager.SetString(_key + "_" + roadTextureKey, _roadTexture);
				}
			}
		}
		
		public string cliffTexture
		{
			get
			{
				return _cliffTexture;
			}
			set
			{
				if(_cliffTexture != value)
				{
					_cliffTexture = value;
					GDEDataManager.SetString(_key + "_" + cliffTextureKey, _cliffTexture);
				}
			}
		}
		
		public string groundTexture
		{
			get
			{
				return _groundTexture;
			}
			set
			{
				if(_groundTexture != value)
				{
					_groundTexture = value;
					GDEDataManager.SetString(_key + "_" + groundTextureKey, _groundTexture);
				}
			}
		}
		
		public string twoTexture
		{
			get
			{
				return _twoTexture;
			}
			set
			{
				if(_twoTexture != value)
				{
					_twoTexture = value;
					GDEDataManager.SetString(_key + "_" + twoTextureKey, _twoTexture);
				}
			}
		}
		
		public string bottomTexture
		{
			get
			{
				return _bottomTexture;
			}
			set
			{
				if(_bottomTexture != value)
				{
					_bottomTexture = value;
					GDEDataManager.SetString(_key + "_" + bottomTextureKey, _bottomTexture);
				}
			}
		}
		
		public string info
		{
			get
			{
				return _info;
			}
			set
			{
				if(_info != value)
				{
					_info = value;
					GDEDataManager.SetString(_key + "_" + infoKey, _info);
				}
			}
		}
		
		public string sceneShowName
		{
			get
			{
				return _sceneShowName;
			}
			set
			{
				if(_sceneShowName != value)
				{
					_sceneShowName = value;
					GDEDataManager.SetString(_key + "_" + sceneShowNameKey, _sceneShowName);
				}
			}
		}
		
		public GDEItemGameModeData itemGameMode
		{
			get
			{
				return _itemGameMode;
			}
			set
			{
				if(_itemGameMode != value)
				{
					_itemGameMode = value;
					// The nested object is passed to SetCustom under _key + "_itemGameMode", and
					// LoadFromSavedData reads it back with GetCustom under the same key.
					GDEDataManager.SetCustom<GDEItemGameModeData>(_key + "_" + itemGameModeKey, _itemGameMode);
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
		/// Records the key, then reads the definition values when a dictionary is given. In both
		/// branches it ends in LoadFromSavedData, so stored values are applied after the definition
		/// values.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
				_key = dataKey;
				
				if(dict == null)
				{
					// With no dictionary, the fields keep their current values and act only as the
					// second argument of the saved-data lookups.
					LoadFromSavedData(dataKey);
				}
				else
				{
					dict.TryGetBool(isunlockKey, out _isunlock);
					dict.TryGetInt(viewIdKey, out _viewId);
					dict.TryGetInt(itemSkinKey, out _itemSkin);
					dict.TryGetFloat(lightKey, out _light);
					dict.TryGetString(sceneNameKey, out _sceneName);
					dict.TryGetString(iconKey, out _icon);
					dict.TryGetString(roadTextureKey, out _roadTexture);
					dict.TryGetString(cliffTextureKey, out _cliffTexture);
					dict.TryGetString(groundTextureKey, out _groundTexture);
					dict.TryGetString(twoTextureKey, out _twoTexture);
					dict.TryGetString(bottomTextureKey, out _bottomTexture);
					dict.TryGetString(infoKey, out _info);
					dict.TryGetString(sceneShowNameKey, out _sceneShowName);
					// The dictionary holds a string key for the nested record, not the record
					// itself. TryGetCustom resolves that key through GDEDataManager.DataDictionary
					// into the field.
					string itemGameMode;
					dict.TryGetString(itemGameModeKey, out itemGameMode);
					GDEDataManager.DataDictionary.TryGetCustom(itemGameMode, out _itemGameMode);
					string unLockItem;
					dict.TryGetString(unLockItemKey, out unLockItem);
					GDEDataManager.DataDictionary.TryGetCustom(unLockItem, out _unLockItem);
					
					// This runs last so that each Get call receives the value just read from the
					// dictionary as its second argument.
					LoadFromSavedData(dataKey);
				}
		}
		
		/// <summary>
		/// Builds each saved-data key from dataKey, for example "scene1" with "viewId" gives
		/// "scene1_viewId", and passes the field's current value as the second argument of each Get
		/// call.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
				_key = dataKey;
				_isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
				_viewId = GDEDataManager.GetInt(_key + "_" + viewIdKey, _viewId);
				_itemSkin = GDEDataManager.GetInt(_key + "_" + itemSkinKey, _itemSkin);
				_light = GDEDataManager.GetFloat(_key + "_" + lightKey, _light);
				_sceneName = GDEDataManager.GetString(_key + "_" + sceneNameKey, _sceneName);
				_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
				_roadTexture = GDEDataManager.GetString(_key + "_" + roadTextureKey, _roadTexture);
				_cliffTexture = GDEDataManager.GetString(_key + "_" + cliffTextureKey, _cliffTexture);
				_groundTexture = GDEDataManager.GetString(_key + "_" + groundTextureKey, _groundTexture);
				_twoTexture = GDEDataManager.GetString(_key + "_" + twoTextureKey, _twoTexture);
				_bottomTexture = GDEDataManager.GetString(_key + "_" + bottomTextureKey, _bottomTexture);
				_info = GDEDataManager.GetString(_key + "_" + infoKey, _info);
				_sceneShowName = GDEDataManager.GetString(_key + "_" + sceneShowNameKey, _sceneShowName);
				_itemGameMode = GDEDataManager.GetCustom<GDEItemGameModeData>(_key + "_" + itemGameModeKey, _itemGameMode);
				_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
		}
		
		
		#region Reset Methods
			/// <summary>
			/// Each single-field reset follows the same order: ResetToDefault for the field, fetch
			/// the record's dictionary again, then copy that one entry into the backing field.
			/// Because the field is set directly, no Set call follows.
			/// </summary>
			public void Reset_isunlock()
			{
				GDEDataManager.ResetToDefault(_key, isunlockKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetBool(isunlockKey, out _isunlock);
			}
		public void Reset_viewId()
			{
				GDEDataManager.ResetToDefault(_key, viewIdKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetInt(viewIdKey, out _viewId);
			}
		public void Reset_itemSkin()
			{
				GDEDataManager.ResetToDefault(_key, itemSkinKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetInt(itemSkinKey, out _itemSkin);
			}
		public void Reset_light()
			{
				GDEDataManager.ResetToDefault(_key, lightKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetFloat(lightKey, out _light);
			}
		public void Reset_sceneName()
			{
				GDEDataManager.ResetToDefault(_key, sceneNameKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(sceneNameKey, out _sceneName);
			}
		public void Reset_icon()
			{
				GDEDataManager.ResetToDefault(_key, iconKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(iconKey, out _icon);
			}
		public void Reset_roadTexture()
			{
				GDEDataManager.ResetToDefault(_key, roadTextureKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(roadTextureKey, out _roadTexture);
			}
		public void Reset_cliffTexture()
			{
				GDEDataManager.ResetToDefault(_key, cliffTextureKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(cliffTextureKey, out _cliffTexture);
			}
		public void Reset_groundTexture()
			{
				GDEDataManager.ResetToDefault(_key, groundTextureKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(groundTextureKey, out _groundTexture);
			}
		public void Reset_twoTexture()
			{
				GDEDataManager.ResetToDefault(_key, twoTextureKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(twoTextureKey, out _twoTexture);
			}
		public void Reset_bottomTexture()
			{
				GDEDataManager.ResetToDefault(_key, bottomTextureKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(bottomTextureKey, out _bottomTexture);
			}
		public void Reset_info()
			{
				GDEDataManager.ResetToDefault(_key, infoKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(infoKey, out _info);
			}
		public void Reset_sceneShowName()
			{
				GDEDataManager.ResetToDefault(_key, sceneShowNameKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				dict.TryGetString(sceneShowNameKey, out _sceneShowName);
			}
		/// <summary>
		/// Resets the stored entry and resolves the nested record from the dictionary's key string.
		/// It then takes GetCustom's result, using the resolved record as the second argument, and
		/// resets every field of that nested record.
		/// </summary>
		public void Reset_itemGameMode()
			{ 
				GDEDataManager.ResetToDefault(_key, itemGameModeKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				string customKey;
				dict.TryGetString(itemGameModeKey, out customKey);
				GDEDataManager.DataDictionary.TryGetCustom(customKey, out _itemGameMode);
				// The assignment goes through the property, so SetCustom is called only when the
				// result differs from the field TryGetCustom just filled.
				itemGameMode = GDEDataManager.GetCustom<GDEItemGameModeData>(_key + "_" + itemGameModeKey, _itemGameMode);
				// This must follow the assignment so that ResetAll acts on the record this object
				// now holds.
				itemGameMode.ResetAll();
			}
		public void Reset_unLockItem()
			{ 
				GDEDataManager.ResetToDefault(_key, unLockItemKey);
				Dictionary<string, object> dict;
				GDEDataManager.Get(_key, out dict);
				string customKey;
				dict.TryGetString(unLockItemKey, out customKey);
				GDEDataManager.DataDictionary.TryGetCustom(customKey, out _unLockItem);
				unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				unLockItem.ResetAll();
			}

		/// <summary>
		/// Calls ResetToDefault on all fifteen field keys, resets both nested records through their
		/// own Reset methods, and then reloads the whole object with LoadFromDict. After that,
		/// every in-memory field matches the reset data.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			GDEDataManager.ResetToDefault(_key, itemGameModeKey);
			GDEDataManager.ResetToDefault(_key, sceneNameKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, viewIdKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, roadTextureKey);
			GDEDataManager.ResetToDefault(_key, cliffTextureKey);
			GDEDataManager.ResetToDefault(_key, groundTextureKey);
			GDEDataManager.ResetToDefault(_key, twoTextureKey);
			GDEDataManager.ResetToDefault(_key, bottomTextureKey);
			GDEDataManager.ResetToDefault(_key, itemSkinKey);
			GDEDataManager.ResetToDefault(_key, lightKey);
			GDEDataManager.ResetToDefault(_key, infoKey);
			GDEDataManager.ResetToDefault(_key, sceneShowNameKey);
			// The nested resets also call ResetAll on the GDEItemGameModeData and
			// GDEUnLockItemData records themselves, not just on the references stored here.
			Reset_itemGameMode();
			Reset_unLockItem();
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// LoadFromDict reads the definition values and then the saved data, so the fields end
			// up showing what GDEDataManager holds after the resets.
			LoadFromDict(_key, dict);
		}
		#endregion
	}
}
