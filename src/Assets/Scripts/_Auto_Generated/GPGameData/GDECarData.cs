/*
 * Holds one car record from GameDataEditor data and keeps it in step with the values saved through
 * GDEDataManager. Each field gets a base value from the record's dictionary and is then overridden
 * by any saved value stored under the record key joined to the field key with an underscore.
 * Property setters persist a value only when it changes, and the three list fields persist only
 * when their Set_ method is called. Nested record fields are stored in the dictionary as the key
 * of another record and are resolved through GDEDataManager.DataDictionary. The Reset_ methods
 * clear a field's saved value, re-read the base value and, for nested records and list items,
 * reset those as well.
 */
using UnityEngine;
using GameDataEditor;
using System;
using System.Collections.Generic;
using ExtensityMethodLibrary;


namespace GameDataEditor
{
	/// <summary>
	/// Implements IGDEData and the per-property interfaces so other code can reach these values
	/// through the interfaces. Until one of the load methods runs, every field holds its C#
	/// default.
	/// </summary>
	[System.Serializable]
	public class GDECarData : IGDEData, IGDEPropertyCarname, IGDEPropertyGas, IGDEPropertyHandl, IGDEPropertyHandlAdd, IGDEPropertyIcon, IGDEPropertyIsunlock, IGDEPropertyItemGameMode, IGDEPropertyNowLanLevel, IGDEPropertyNowLevel, IGDEPropertyNowpaint, IGDEPropertyNowwheel, IGDEPropertyNumber, IGDEPropertyShowNewCarFlag, IGDEPropertySpeed, IGDEPropertySpeedAdd, IGDEPropertyTemppaint, IGDEPropertyTempwheel, IGDEPropertyToshow, IGDEPropertyUnLockItem, IGDEPropertyUpgradeItem
	{
		/// <summary>
		/// The private backing fields carry [SerializeField] so Unity serializes them. The load and
		/// reset methods assign them directly, which skips the write-through done by the public
		/// setters.
		/// </summary>
		[SerializeField]
		private bool _isunlock = default(bool);
		[SerializeField]
		private bool _showNewCarFlag = default(bool);
		[SerializeField]
		private int _number = default(int);
		[SerializeField]
		private int _nowLanLevel = default(int);
		[SerializeField]
		private int _nowLevel = default(int);
		[SerializeField]
		private float _speed = default(float);
		[SerializeField]
		private float _handl = default(float);
		[SerializeField]
		private float _gas = default(float);
		[SerializeField]
		private float _hp = default(float);
		[SerializeField]
		private float _speedAdd = default(float);
		[SerializeField]
		private float _handlAdd = default(float);
		[SerializeField]
		private string _icon = default(string);
		[SerializeField]
		private string _toshow = default(string);
		[SerializeField]
		private string _carname = default(string);
		[SerializeField]
		private GDEItemGameModeData _itemGameMode = default(GDEItemGameModeData);
		[SerializeField]
		private GDEUnLockItemData _unLockItem = default(GDEUnLockItemData);
		[SerializeField]
		private GDEUnLockItemData _upgradeItem = default(GDEUnLockItemData);
		[SerializeField]
		private GDEItemData _temppaint = default(GDEItemData);
		[SerializeField]
		private GDEItemData _nowpaint = default(GDEItemData);
		[SerializeField]
		private GDEItemData _tempwheel = default(GDEItemData);
		[SerializeField]
		private GDEItemData _nowwheel = default(GDEItemData);
		/// <summary>
		/// These three lists are public fields with no setter logic. Adding, removing or replacing
		/// entries is saved only when Set_paint_list, Set_wheel_list or Set_borad_list is called.
		/// </summary>
		public List<GDEItemData> paint_list;
		public List<GDEItemData> wheel_list;
		public List<GDEItemData> borad_list;

		/// <summary>
		/// Sets the record key to string.Empty. LoadFromDict and LoadFromSavedData replace it with
		/// the data key they are given.
		/// </summary>
		public GDECarData()
		{
			_key = string.Empty;
		}

		/// <summary>
		/// Stores the given record key, which prefixes every saved-value key this object reads or
		/// writes.
		/// </summary>
		public GDECarData( string key )
		{
			_key = key;
		}

		/// <summary>
		/// Each key string is used twice: as the field name looked up in the record dictionary, and
		/// as the suffix of the saved-value key. For example, record key "car1" with speedKey gives
		/// "car1_speed". Changing one of these strings changes where existing saved values are
		/// found.
		/// </summary>
		static string isunlockKey = "isunlock";
		static string showNewCarFlagKey = "showNewCarFlag";
		static string numberKey = "number";
		static string nowLanLevelKey = "nowLanLevel";
		static string nowLevelKey = "nowLevel";
		static string speedKey = "speed";
		static string handlKey = "handl";
		static string gasKey = "gas";
		static string hpKey = "hp";
		static string speedAddKey = "speedAdd";
		static string handlAddKey = "handlAdd";
		static string iconKey = "icon";
		static string toshowKey = "toshow";
		static string carnameKey = "carname";
		static string itemGameModeKey = "itemGameMode";
		static string unLockItemKey = "unLockItem";
		static string upgradeItemKey = "upgradeItem";
		static string temppaintKey = "temppaint";
		static string nowpaintKey = "nowpaint";
		static string tempwheelKey = "tempwheel";
		static string nowwheelKey = "nowwheel";
		static string paint_listKey = "paint_list";
		static string wheel_listKey = "wheel_list";
		static string borad_listKey = "borad_list";

		/// <summary>
		/// Every scalar property follows the same pattern: the getter returns the backing field,
		/// and the setter writes the backing field and the saved store together.
		/// </summary>
		public bool isunlock
		{
			get { return _isunlock; }
			set
			{
				// The inequality check skips the save when the same value is assigned again. Only
				// a real change reaches GDEDataManager.
				if( _isunlock != value )
				{
					_isunlock = value;
					// The saved key is built fresh on each write from the current record key. If
					// the record key has changed, the value goes under the new key.
					GDEDataManager.SetBool( _key + "_" + isunlockKey, _isunlock );
				}
			}
		}

		public bool showNewCarFlag
		{
			get { return _showNewCarFlag; }
			set
			{
				if( _showNewCarFlag != value )
				{
					_showNewCarFlag = value;
					GDEDataManager.SetBool( _key + "_" + showNewCarFlagKey, _showNewCarFlag );
				}
			}
		}

		public int number
		{
			get { return _number; }
			set
			{
				if( _number != value )
				{
					_number = value;
					GDEDataManager.SetInt( _key + "_" + numberKey, _number );
				}
			}
		}

		public int nowLanLevel
		{
			get { return _nowLanLevel; }
			set
			{
				if( _nowLanLevel != value )
				{
					_nowLanLevel = value;
					GDEDataManager.SetInt( _key + "_" + nowLanLevelKey, _nowLanLevel );
				}
			}
		}

		public int nowLevel
		{
			get { return _nowLevel; }
			set
			{
				if( _nowLevel != value )
				{
					_nowLevel = value;
					GDEDataManager.SetInt( _key + "_" + nowLevelKey, _nowLevel );
				}
			}
		}

		public float speed
		{
			get { return _speed; }
			set
			{
				if( _speed != value )
				{
					_speed = value;
					GDEDataManager.SetFloat( _key + "_" + speedKey, _speed );
				}
			}
		}

		public float handl
		{
			get { return _handl; }
			set
			{
				if( _handl != value )
				{
					_handl = value;
					GDEDataManager.SetFloat( _key + "_" + handlKey, _handl );
				}
			}
		}

		public float gas
		{
			get { return _gas; }
			set
			{
				if( _gas != value )
				{
					_gas = value;
					GDEDataManager.SetFloat( _key + "_" + gasKey, _gas );
				}
			}
		}

		public float hp
		{
			get { return _hp; }
			set
			{
				if( _hp != value )
				{
					_hp = value;
					GDEDataManager.SetFloat( _key + "_" + hpKey, _hp );
				}
			}
		}

		public float speedAdd
		{
			get { return _speedAdd; }
			set
			{
				if( _speedAdd != value )
				{
					_speedAdd = value;
					GDEDataManager.SetFloat( _key + "_" + speedAddKey, _speedAdd );
				}
			}
		}

		public float handlAdd
		{
			get { return _handlAdd; }
			set
			{
				if( _handlAdd != value )
				{
					_handlAdd = value;
					GDEDataManager.SetFloat( _key + "_" + handlAddKey, _handlAdd );
				}
			}
		}

		public string icon
		{
			get { return _icon; }
			set
			{
				if( _icon != value )
				{
					_icon = value;
					GDEDataManager.SetString( _key + "_" + iconKey, _icon );
				}
			}
		}

		public string toshow
		{
			get { return _toshow; }
			set
			{
				if( _toshow != value )
				{
					_toshow = value;
					GDEDataManager.SetString( _key + "_" + toshowKey, _toshow );
				}
			}
		}

		public string carname
		{
			get { return _carname; }
			set
			{
				if( _carname != value )
				{
					_carname = value;
					GDEDataManager.SetString( _key + "_" + carnameKey, _carname );
				}
			}
		}

		/// <summary>
		/// Nested record properties use the same write-through pattern, with SetCustom storing the
		/// nested record under the composed key. The != comparison here is whatever inequality the
		/// nested data type defines.
		/// </summary>
		public GDEItemGameModeData itemGameMode
		{
			get { return _itemGameMode; }
			set
			{
				if( _itemGameMode != value )
				{
					_itemGameMode = value;
					GDEDataManager.SetCustom<GDEItemGameModeData>( _key + "_" + itemGameModeKey, _itemGameMode );
				}
			}
		}

		public GDEUnLockItemData unLockItem
		{
			get { return _unLockItem; }
			set
			{
				if( _unLockItem != value )
				{
					_unLockItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
				}
			}
		}

		public GDEUnLockItemData upgradeItem
		{
			get { return _upgradeItem; }
			set
			{
				if( _upgradeItem != value )
				{
					_upgradeItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>( _key + "_" + upgradeItemKey, _upgradeItem );
				}
			}
		}

		public GDEItemData temppaint
		{
			get { return _temppaint; }
			set
			{
				if( _temppaint != value )
				{
					_temppaint = value;
					GDEDataManager.SetCustom<GDEItemData>( _key + "_" + temppaintKey, _temppaint );
				}
			}
		}

		public GDEItemData nowpaint
		{
			get { return _nowpaint; }
			set
			{
				if( _nowpaint != value )
				{
					_nowpaint = value;
					GDEDataManager.SetCustom<GDEItemData>( _key + "_" + nowpaintKey, _nowpaint );
				}
			}
		}

		public GDEItemData tempwheel
		{
			get { return _tempwheel; }
			set
			{
				if( _tempwheel != value )
				{
					_tempwheel = value;
					GDEDataManager.SetCustom<GDEItemData>( _key + "_" + tempwheelKey, _tempwheel );
				}
			}
		}

		public GDEItemData nowwheel
		{
			get { return _nowwheel; }
			set
			{
				if( _nowwheel != value )
				{
					_nowwheel = value;
					GDEDataManager.SetCustom<GDEItemData>( _key + "_" + nowwheelKey, _nowwheel );
				}
			}
		}

		/// <summary>
		/// Saves the current paint_list contents under the record key plus "_paint_list". Call this
		/// after changing the list, or the change is not persisted. Set_wheel_list and
		/// Set_borad_list do the same for their lists.
		/// </summary>
		public void Set_paint_list()
		{
			GDEDataManager.SetCustomList<GDEItemData>( _key + "_" + paint_listKey, paint_list );
		}

		public void Set_wheel_list()
		{
			GDEDataManager.SetCustomList<GDEItemData>( _key + "_" + wheel_listKey, wheel_list );
		}

		public void Set_borad_list()
		{
			GDEDataManager.SetCustomList<GDEItemData>( _key + "_" + borad_listKey, borad_list );
		}

		/// <summary>
		/// Loads in two stages. First the record dictionary fills each backing field, then
		/// LoadFromSavedData lets any saved value replace it. For example, if dict speed is 10 and
		/// "car1_speed" was saved as 12, _speed ends at 12. With nothing saved it stays 10.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			// With no dictionary, only saved values are read. The fallback for each field is then
			// its current value, which starts as the C# default on a new object.
			if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
		
			// These calls write through out parameters straight into the backing fields, so the
			// setters and their saves do not run while loading.
			dict.TryGetBool( isunlockKey, out _isunlock );
			dict.TryGetBool( showNewCarFlagKey, out _showNewCarFlag );
			dict.TryGetInt( numberKey, out _number );
			dict.TryGetInt( nowLanLevelKey, out _nowLanLevel );
			dict.TryGetInt( nowLevelKey, out _nowLevel );
			dict.TryGetFloat( speedKey, out _speed );
			dict.TryGetFloat( handlKey, out _handl );
			dict.TryGetFloat( gasKey, out _gas );
			dict.TryGetFloat( hpKey, out _hp );
			dict.TryGetFloat( speedAddKey, out _speedAdd );
			dict.TryGetFloat( handlAddKey, out _handlAdd );
			dict.TryGetString( iconKey, out _icon );
			dict.TryGetString( toshowKey, out _toshow );
			dict.TryGetString( carnameKey, out _carname );
			// The dictionary holds only the key of the nested record as a string. The record
			// object itself is then looked up by that key in GDEDataManager.DataDictionary.
			string valuekey_itemGameMode;
			dict.TryGetString( itemGameModeKey, out valuekey_itemGameMode );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_itemGameMode, out _itemGameMode );
			string valuekey_unLockItem;
			dict.TryGetString( unLockItemKey, out valuekey_unLockItem );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_unLockItem, out _unLockItem );
			string valuekey_upgradeItem;
			dict.TryGetString( upgradeItemKey, out valuekey_upgradeItem );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_upgradeItem, out _upgradeItem );
			string valuekey_temppaint;
			dict.TryGetString( temppaintKey, out valuekey_temppaint );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_temppaint, out _temppaint );
			string valuekey_nowpaint;
			dict.TryGetString( nowpaintKey, out valuekey_nowpaint );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_nowpaint, out _nowpaint );
			string valuekey_tempwheel;
			dict.TryGetString( tempwheelKey, out valuekey_tempwheel );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_tempwheel, out _tempwheel );
			string valuekey_nowwheel;
			dict.TryGetString( nowwheelKey, out valuekey_nowwheel );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_nowwheel, out _nowwheel );
			// Lists are read directly from the dictionary into the public fields. Any list
			// assigned earlier is replaced.
			dict.TryGetCustomList( paint_listKey, out paint_list );
			dict.TryGetCustomList( wheel_listKey, out wheel_list );
			dict.TryGetCustomList( borad_listKey, out borad_list );
			// Runs last so saved values take priority over the dictionary values just read.
			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Sets the record key, then, for every field, asks GDEDataManager for the saved value. The
		/// value the field already holds is passed as the fallback, so unsaved fields keep whatever
		/// LoadFromDict or earlier state gave them.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// The second argument is the current field value, used when no saved value exists
			// under the composed key.
			_isunlock = GDEDataManager.GetBool( _key + "_" + isunlockKey, _isunlock );
			_showNewCarFlag = GDEDataManager.GetBool( _key + "_" + showNewCarFlagKey, _showNewCarFlag );
			_number = GDEDataManager.GetInt( _key + "_" + numberKey, _number );
			_nowLanLevel = GDEDataManager.GetInt( _key + "_" + nowLanLevelKey, _nowLanLevel );
			_nowLevel = GDEDataManager.GetInt( _key + "_" + nowLevelKey, _nowLevel );
			_speed = GDEDataManager.GetFloat( _key + "_" + speedKey, _speed );
			_handl = GDEDataManager.GetFloat( _key + "_" + handlKey, _handl );
			_gas = GDEDataManager.GetFloat( _key + "_" + gasKey, _gas );
			_hp = GDEDataManager.GetFloat( _key + "_" + hpKey, _hp );
			_speedAdd = GDEDataManager.GetFloat( _key + "_" + speedAddKey, _speedAdd );
			_handlAdd = GDEDataManager.GetFloat( _key + "_" + handlAddKey, _handlAdd );
			_icon = GDEDataManager.GetString( _key + "_" + iconKey, _icon );
			_toshow = GDEDataManager.GetString( _key + "_" + toshowKey, _toshow );
			_carname = GDEDataManager.GetString( _key + "_" + carnameKey, _carname );
			// Nested records are fetched with GetCustom under the composed key, again falling back
			// to the value already in the field.
			_itemGameMode = GDEDataManager.GetCustom<GDEItemGameModeData>( _key + "_" + itemGameModeKey, _itemGameMode );
			_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
			_upgradeItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + upgradeItemKey, _upgradeItem );
			_temppaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + temppaintKey, _temppaint );
			_nowpaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowpaintKey, _nowpaint );
			_tempwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + tempwheelKey, _tempwheel );
			_nowwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowwheelKey, _nowwheel );
			// Each list field is replaced by what GetCustomList returns, using the current list as
			// the fallback.
			paint_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + paint_listKey, paint_list );
			wheel_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + wheel_listKey, wheel_list );
			borad_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + borad_listKey, borad_list );
		}

		/// <summary>
		/// Clears the saved value for this one field. It then fetches the record's dictionary and
		/// re-reads the base value into the backing field. The scalar Reset_ methods that follow
		/// work the same way for their own field.
		/// </summary>
		public void Reset_isunlock()
		{
			// Runs before the dictionary read, so the reset field's saved override is cleared and
			// no longer shadows the base value.
			GDEDataManager.ResetToDefault( _key, isunlockKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// Assigns the backing field directly, so this refresh does not trigger a new save.
			dict.TryGetBool( isunlockKey, out _isunlock );
		}

		public void Reset_showNewCarFlag()
		{
			GDEDataManager.ResetToDefault( _key, showNewCarFlagKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetBool( showNewCarFlagKey, out _showNewCarFlag );
		}

		public void Reset_number()
		{
			GDEDataManager.ResetToDefault( _key, numberKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( numberKey, out _number );
		}

		public void Reset_nowLanLevel()
		{
			GDEDataManager.ResetToDefault( _key, nowLanLevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( nowLanLevelKey, out _nowLanLevel );
		}

		public void Reset_nowLevel()
		{
			GDEDataManager.ResetToDefault( _key, nowLevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( nowLevelKey, out _nowLevel );
		}

		public void Reset_speed()
		{
			GDEDataManager.ResetToDefault( _key, speedKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( speedKey, out _speed );
		}

		public void Reset_handl()
		{
			GDEDataManager.ResetToDefault( _key, handlKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( handlKey, out _handl );
		}

		public void Reset_gas()
		{
			GDEDataManager.ResetToDefault( _key, gasKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( gasKey, out _gas );
		}

		public void Reset_hp()
		{
			GDEDataManager.ResetToDefault( _key, hpKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( hpKey, out _hp );
		}

		public void Reset_speedAdd()
		{
			GDEDataManager.ResetToDefault( _key, speedAddKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( speedAddKey, out _speedAdd );
		}

		public void Reset_handlAdd()
		{
			GDEDataManager.ResetToDefault( _key, handlAddKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( handlAddKey, out _handlAdd );
		}

		public void Reset_icon()
		{
			GDEDataManager.ResetToDefault( _key, iconKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( iconKey, out _icon );
		}

		public void Reset_toshow()
		{
			GDEDataManager.ResetToDefault( _key, toshowKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( toshowKey, out _toshow );
		}

		public void Reset_carname()
		{
			GDEDataManager.ResetToDefault( _key, carnameKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( carnameKey, out _carname );
		}

		/// <summary>
		/// The nested-record resets take three steps. They reset the saved key, resolve the base
		/// record through DataDictionary as LoadFromDict does, then fetch it again with GetCustom
		/// and reset the nested record's own fields.
		/// </summary>
		public void Reset_itemGameMode()
		{
			GDEDataManager.ResetToDefault( _key, itemGameModeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_itemGameMode;
			dict.TryGetString( itemGameModeKey, out valuekey_itemGameMode );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_itemGameMode, out _itemGameMode );
			// This assignment goes through the property setter. A save happens only when the
			// fetched record differs from the one just resolved.
			itemGameMode = GDEDataManager.GetCustom<GDEItemGameModeData>( _key + "_" + itemGameModeKey, _itemGameMode );
			// Resets every field of the nested record as well. The record obtained above must be
			// non-null here, because ResetAll is called on it.
			itemGameMode.ResetAll();
		}

		public void Reset_unLockItem()
		{
			GDEDataManager.ResetToDefault( _key, unLockItemKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_unLockItem;
			dict.TryGetString( unLockItemKey, out valuekey_unLockItem );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_unLockItem, out _unLockItem );
			unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
			unLockItem.ResetAll();
		}

		public void Reset_upgradeItem()
		{
			GDEDataManager.ResetToDefault( _key, upgradeItemKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_upgradeItem;
			dict.TryGetString( upgradeItemKey, out valuekey_upgradeItem );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_upgradeItem, out _upgradeItem );
			upgradeItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + upgradeItemKey, _upgradeItem );
			upgradeItem.ResetAll();
		}

		public void Reset_temppaint()
		{
			GDEDataManager.ResetToDefault( _key, temppaintKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_temppaint;
			dict.TryGetString( temppaintKey, out valuekey_temppaint );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_temppaint, out _temppaint );
			temppaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + temppaintKey, _temppaint );
			temppaint.ResetAll();
		}

		public void Reset_nowpaint()
		{
			GDEDataManager.ResetToDefault( _key, nowpaintKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_nowpaint;
			dict.TryGetString( nowpaintKey, out valuekey_nowpaint );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_nowpaint, out _nowpaint );
			nowpaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowpaintKey, _nowpaint );
			nowpaint.ResetAll();
		}

		public void Reset_tempwheel()
		{
			GDEDataManager.ResetToDefault( _key, tempwheelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_tempwheel;
			dict.TryGetString( tempwheelKey, out valuekey_tempwheel );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_tempwheel, out _tempwheel );
			tempwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + tempwheelKey, _tempwheel );
			tempwheel.ResetAll();
		}

		public void Reset_nowwheel()
		{
			GDEDataManager.ResetToDefault( _key, nowwheelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string valuekey_nowwheel;
			dict.TryGetString( nowwheelKey, out valuekey_nowwheel );
			GDEDataManager.DataDictionary.TryGetCustom( valuekey_nowwheel, out _nowwheel );
			nowwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowwheelKey, _nowwheel );
			nowwheel.ResetAll();
		}

		/// <summary>
		/// List resets clear the saved list, reload it from the record dictionary, fetch it again
		/// with the reloaded list as fallback, and then reset each item. Reset_wheel_list and
		/// Reset_borad_list do the same for their lists.
		/// </summary>
		public void Reset_paint_list()
		{
			GDEDataManager.ResetToDefault( _key, paint_listKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetCustomList( paint_listKey, out paint_list );
			paint_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + paint_listKey, paint_list );
			// Calls ResetAll on each item in the list. The list must be non-null for ForEach to
			// run.
			paint_list.ForEach( x => x.ResetAll() );
		}

		public void Reset_wheel_list()
		{
			GDEDataManager.ResetToDefault( _key, wheel_listKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetCustomList( wheel_listKey, out wheel_list );
			wheel_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + wheel_listKey, wheel_list );
			wheel_list.ForEach( x => x.ResetAll() );
		}

		public void Reset_borad_list()
		{
			GDEDataManager.ResetToDefault( _key, borad_listKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetCustomList( borad_listKey, out borad_list );
			borad_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + borad_listKey, borad_list );
			borad_list.ForEach( x => x.ResetAll() );
		}

		/// <summary>
		/// Restores the whole record in three phases. It first clears the saved value of every
		/// field key, then runs the nested and list resets so those child records are reset too.
		/// Last, it reloads every field from the record dictionary.
		/// </summary>
		public void ResetAll()
		{
			// All 24 field keys are reset here, including the nested and list keys that the Reset_
			// calls below reset a second time.
			GDEDataManager.ResetToDefault( _key, isunlockKey );
			GDEDataManager.ResetToDefault( _key, showNewCarFlagKey );
			GDEDataManager.ResetToDefault( _key, iconKey );
			GDEDataManager.ResetToDefault( _key, itemGameModeKey );
			GDEDataManager.ResetToDefault( _key, numberKey );
			GDEDataManager.ResetToDefault( _key, unLockItemKey );
			GDEDataManager.ResetToDefault( _key, upgradeItemKey );
			GDEDataManager.ResetToDefault( _key, speedKey );
			GDEDataManager.ResetToDefault( _key, handlKey );
			GDEDataManager.ResetToDefault( _key, gasKey );
			GDEDataManager.ResetToDefault( _key, hpKey );
			GDEDataManager.ResetToDefault( _key, nowLanLevelKey );
			GDEDataManager.ResetToDefault( _key, nowLevelKey );
			GDEDataManager.ResetToDefault( _key, temppaintKey );
			GDEDataManager.ResetToDefault( _key, nowpaintKey );
			GDEDataManager.ResetToDefault( _key, tempwheelKey );
			GDEDataManager.ResetToDefault( _key, nowwheelKey );
			GDEDataManager.ResetToDefault( _key, toshowKey );
			GDEDataManager.ResetToDefault( _key, paint_listKey );
			GDEDataManager.ResetToDefault( _key, wheel_listKey );
			GDEDataManager.ResetToDefault( _key, borad_listKey );
			GDEDataManager.ResetToDefault( _key, speedAddKey );
			GDEDataManager.ResetToDefault( _key, handlAddKey );
			GDEDataManager.ResetToDefault( _key, carnameKey );
			// These calls go beyond clearing saved keys: each one also resets the contents of its
			// nested record or its list items.
			Reset_itemGameMode();
			Reset_unLockItem();
			Reset_upgradeItem();
			Reset_temppaint();
			Reset_nowpaint();
			Reset_tempwheel();
			Reset_nowwheel();
			Reset_paint_list();
			Reset_wheel_list();
			Reset_borad_list();
			// Reloads every field through LoadFromDict. With the saved values now reset, its
			// closing LoadFromSavedData step leaves the dictionary values in place.
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// Passes the same record key back in, so _key is unchanged by the reload.
			LoadFromDict( _key, dict );
		}
	}
}
