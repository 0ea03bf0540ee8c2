/*
 * Holds the player record: money, an Atv-mode flag and its unlock flag, the current level, car and
 * scene, each with a separate AtvMode copy, and an animator speed. Fields load from the record
 * dictionary first, then GDEDataManager's saved value under key_field replaces each one present.
 * Setters write changed values back under that composite key. Reset methods restore defaults field
 * by field or all together, and no field links to another record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
	/// <summary>
	/// Each of the ten fields pairs a serialized backing field, a key constant, a property and a
	/// Reset method.
	/// </summary>
	[Serializable]
	public class GDEUserDataData : IGDEData, IGDEPropertyAnimatorSpeed, IGDEPropertyIsAtvMode, IGDEPropertyIsAtvModeUnlock, IGDEPropertyMoney, IGDEPropertyNowAtvModeCar, IGDEPropertyNowAtvModeLevel, IGDEPropertyNowAtvModeScene, IGDEPropertyNowcar, IGDEPropertyNowlevel, IGDEPropertyNowScene
	{
		[SerializeField] private int _money;
		[SerializeField] private bool _isAtvMode;
		[SerializeField] private bool _isAtvModeUnlock;
		/// <summary>
		/// Level, car and scene each exist twice, one set for normal play and one with AtvMode in
		/// the name; the two sets load, save and reset independently.
		/// </summary>
		[SerializeField] private int _nowlevel;
		[SerializeField] private int _nowAtvModeLevel;
		[SerializeField] private string _nowcar;
		[SerializeField] private string _nowAtvModeCar;
		[SerializeField] private string _nowScene;
		[SerializeField] private string _nowAtvModeScene;
		[SerializeField] private float _animatorSpeed;
		/// <summary>
		/// Records built this way get their key later from LoadFromDict or LoadFromSavedData.
		/// </summary>
		public GDEUserDataData ()
		{
			_key = string.Empty;
		} 

		public GDEUserDataData (string key)
		{
			_key = key;
		}

		/// <summary>
		/// Each constant is both the name inside the record dictionary and the suffix of the saved
		/// key, as in "user_money" for a record key "user".
		/// </summary>
		private static string moneyKey = "money";
		private static string isAtvModeKey = "isAtvMode";
		private static string isAtvModeUnlockKey = "isAtvModeUnlock";
		private static string nowlevelKey = "nowlevel";
		private static string nowAtvModeLevelKey = "nowAtvModeLevel";
		private static string nowcarKey = "nowcar";
		private static string nowAtvModeCarKey = "nowAtvModeCar";
		private static string nowSceneKey = "nowScene";
		private static string nowAtvModeSceneKey = "nowAtvModeScene";
		private static string animatorSpeedKey = "animatorSpeed";

		public int money
		{
			get { return _money; }
			set {
				// Example: with key "user", changing money from 0 to 50 calls SetInt("user_money",
				// 50); assigning 50 again makes no call.
				if (_money != value) {
					_money = value;
					GDEDataManager.SetInt (_key + "_" + moneyKey, _money);
				}
			}
		}

		public bool isAtvMode
		{
			get { return _isAtvMode; }
			set {
				// Flags write only when they flip, under key_isAtvMode.
				if (_isAtvMode != value) {
					_isAtvMode = value;
					GDEDataManager.SetBool (_key + "_" + isAtvModeKey, _isAtvMode);
				}
			}
		}

		public bool isAtvModeUnlock
		{
			get { return _isAtvModeUnlock; }
			set {
				if (_isAtvModeUnlock != value) {
					_isAtvModeUnlock = value;
					GDEDataManager.SetBool (_key + "_" + isAtvModeUnlockKey, _isAtvModeUnlock);
				}
			}
		}

		public int nowlevel
		{
			get { return _nowlevel; }
			set {
				if (_nowlevel != value) {
					_nowlevel = value;
					GDEDataManager.SetInt (_key + "_" + nowlevelKey, _nowlevel);
				}
			}
		}

		public int nowAtvModeLevel
		{
			get { return _nowAtvModeLevel; }
			set {
				if (_nowAtvModeLevel != value) {
					_nowAtvModeLevel = value;
					GDEDataManager.SetInt (_key + "_" + nowAtvModeLevelKey, _nowAtvModeLevel);
				}
			}
		}

		public string nowcar
		{
			get { return _nowcar; }
			set {
				// String != compares by value, so an equal string, or null over null, makes no
				// call.
				if (_nowcar != value) {
					_nowcar = value;
					GDEDataManager.SetString (_key + "_" + nowcarKey, _nowcar);
				}
			}
		}

		public string nowAtvModeCar
		{
			get { return _nowAtvModeCar; }
			set {
				if (_nowAtvModeCar != value) {
					_nowAtvModeCar = value;
					GDEDataManager.SetString (_key + "_" + nowAtvModeCarKey, _nowAtvModeCar);
				}
			}
		}

		public string nowScene
		{
			get { return _nowScene; }
			set {
				if (_nowScene != value) {
					_nowScene = value;
					GDEDataManager.SetString (_key + "_" + nowSceneKey, _nowScene);
				}
			}
		}

		public string nowAtvModeScene
		{
			get { return _nowAtvModeScene; }
			set {
				if (_nowAtvModeScene != value) {
					_nowAtvModeScene = value;
					GDEDataManager.SetString (_key + "_" + nowAtvModeSceneKey, _nowAtvModeScene);
				}
			}
		}

		public float animatorSpeed
		{
			get { return _animatorSpeed; }
			set {
				// Float != is exact; NaN is unequal to itself, so assigning NaN calls SetFloat on
				// each assignment.
				if (_animatorSpeed != value) {
					_animatorSpeed = value;
					GDEDataManager.SetFloat (_key + "_" + animatorSpeedKey, _animatorSpeed);
				}
			}
		}

		public override void LoadFromDict (string dataKey, Dictionary <string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, the saved-data pass alone runs, with the current fields as
			// fallbacks.
			if (dict == null) {
				LoadFromSavedData (dataKey);
			} else {
				dict.TryGetInt (moneyKey, out _money);
				dict.TryGetBool (isAtvModeKey, out _isAtvMode);
				dict.TryGetBool (isAtvModeUnlockKey, out _isAtvModeUnlock);
				dict.TryGetInt (nowlevelKey, out _nowlevel);
				dict.TryGetInt (nowAtvModeLevelKey, out _nowAtvModeLevel);
				dict.TryGetString (nowcarKey, out _nowcar);
				dict.TryGetString (nowAtvModeCarKey, out _nowAtvModeCar);
				dict.TryGetString (nowSceneKey, out _nowScene);
				dict.TryGetString (nowAtvModeSceneKey, out _nowAtvModeScene);
				dict.TryGetFloat (animatorSpeedKey, out _animatorSpeed);
				// Runs last so that saved values win over the dictionary defaults.
				LoadFromSavedData (dataKey);
			}
		} 


		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			// Each Get takes the current field as fallback, so a field with no saved entry keeps
			// its dictionary value.
			_money = GDEDataManager.GetInt (_key + "_" + moneyKey, _money);
			_isAtvMode = GDEDataManager.GetBool (_key + "_" + isAtvModeKey, _isAtvMode);
			_isAtvModeUnlock = GDEDataManager.GetBool (_key + "_" + isAtvModeUnlockKey, _isAtvModeUnlock);
			_nowlevel = GDEDataManager.GetInt (_key + "_" + nowlevelKey, _nowlevel);
			_nowAtvModeLevel = GDEDataManager.GetInt (_key + "_" + nowAtvModeLevelKey, _nowAtvModeLevel);
			_nowcar = GDEDataManager.GetString (_key + "_" + nowcarKey, _nowcar);
			_nowAtvModeCar = GDEDataManager.GetString (_key + "_" + nowAtvModeCarKey, _nowAtvModeCar);
			_nowScene = GDEDataManager.GetString (_key + "_" + nowSceneKey, _nowScene);
			_nowAtvModeScene = GDEDataManager.GetString (_key + "_" + nowAtvModeSceneKey, _nowAtvModeScene);
			_animatorSpeed = GDEDataManager.GetFloat (_key + "_" + animatorSpeedKey, _animatorSpeed);
		}
		public void Reset_money ()
		{
			// Restores the stored default, then rereads it from the record dictionary into the
			// backing field, bypassing the setter's SetInt.
			GDEDataManager.ResetToDefault (_key, moneyKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (moneyKey, out _money);
		}

		public void Reset_isAtvMode ()
		{
			GDEDataManager.ResetToDefault (_key, isAtvModeKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetBool (isAtvModeKey, out _isAtvMode);
		}

		public void Reset_isAtvModeUnlock ()
		{
			GDEDataManager.ResetToDefault (_key, isAtvModeUnlockKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetBool (isAtvModeUnlockKey, out _isAtvModeUnlock);
		}

		public void Reset_nowlevel ()
		{
			GDEDataManager.ResetToDefault (_key, nowlevelKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (nowlevelKey, out _nowlevel);
		}

		public void Reset_nowAtvModeLevel ()
		{
			GDEDataManager.ResetToDefault (_key, nowAtvModeLevelKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (nowAtvModeLevelKey, out _nowAtvModeLevel);
		}

		public void Reset_nowcar ()
		{
			GDEDataManager.ResetToDefault (_key, nowcarKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (nowcarKey, out _nowcar);
		}

		public void Reset_nowAtvModeCar ()
		{
			GDEDataManager.ResetToDefault (_key, nowAtvModeCarKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (nowAtvModeCarKey, out _nowAtvModeCar);
		}

		public void Reset_nowScene ()
		{
			GDEDataManager.ResetToDefault (_key, nowSceneKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (nowSceneKey, out _nowScene);
		}

		public void Reset_nowAtvModeScene ()
		{
			GDEDataManager.ResetToDefault (_key, nowAtvModeSceneKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (nowAtvModeSceneKey, out _nowAtvModeScene);
		}

		public void Reset_animatorSpeed ()
		{
			GDEDataManager.ResetToDefault (_key, animatorSpeedKey);
			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			// Same pattern for the float, read back with TryGetFloat.
			dict.TryGetFloat (animatorSpeedKey, out _animatorSpeed);
		}

		/// <summary>
		/// There are no linked records here, so no per-field Reset call follows the ResetToDefault
		/// calls.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault (_key, moneyKey);
			GDEDataManager.ResetToDefault (_key, isAtvModeKey);
			GDEDataManager.ResetToDefault (_key, isAtvModeUnlockKey);
			GDEDataManager.ResetToDefault (_key, nowlevelKey);
			GDEDataManager.ResetToDefault (_key, nowAtvModeLevelKey);
			GDEDataManager.ResetToDefault (_key, nowcarKey);
			GDEDataManager.ResetToDefault (_key, nowAtvModeCarKey);
			GDEDataManager.ResetToDefault (_key, nowSceneKey);
			GDEDataManager.ResetToDefault (_key, nowAtvModeSceneKey);
			GDEDataManager.ResetToDefault (_key, animatorSpeedKey);

			Dictionary <string, object> dict;
			GDEDataManager.Get (_key, out dict);
			// The ResetToDefault calls get only key strings, so the fields are reloaded here:
			// dictionary defaults first, then saved values on top.
			LoadFromDict (_key, dict);
		}


	}
}
