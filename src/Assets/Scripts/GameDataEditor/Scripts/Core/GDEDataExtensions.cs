/*
 * Static helpers over GDEDataManager. They initialize it, fetch a typed record by key and test
 * whether a key exists. They also list the keys and records whose _gdeSchema matches a data class,
 * find a record's index in a list by key, and test a record for null or an empty key.
 */
using System.Collections.Generic;
namespace GameDataEditor
{
	public static class GDEDataExtensions
	{
		public static void InitGDEDataManager ()
		{
			GDEDataManager.Init ("gde_data");
		}

		public static bool TryGetCustom<T> (string key, out T data) where T : IGDEData, new()
		{
			return GDEDataManager.DataDictionary.TryGetCustom (key, out data);
		}

		public static T TryGetCustom<T> (string key) where T : IGDEData, new()
		{
			T data;
			// The bool result is dropped, so the caller gets whatever TryGetCustom left in data
			// when the key is missing.
			TryGetCustom (key, out data);
			return data;
		}

		public static bool ExistKey (string key)
		{
			return GDEDataManager.DataDictionary.ContainsKey (key);
		}

		// Schema of T: its name without the "GDE" prefix and "Data" suffix (GDECarData -> "Car").
		public static List<string> GetKeysList<T> () where T : IGDEData
		{
			string schema = typeof(T).Name;
			// Cuts three leading and four trailing characters; GDEUserDataData, 15 characters
			// long, becomes Substring(3, 8), "UserData". A type name under 7 characters gives a
			// negative length and Substring throws.
			schema = schema.Substring (3, schema.Length - 7);
			List<string> keys = new List<string> ();
			foreach (KeyValuePair<string, object> pair in GDEDataManager.DataDictionary) {
				Dictionary<string, object> entry = pair.Value as Dictionary<string, object>;
				object entrySchema;
				// Skips entries that are not dictionaries; string.Equals(object) matches only when
				// the stored schema is a string with the same text.
				if (entry != null && entry.TryGetValue ("_gdeSchema", out entrySchema) && schema.Equals (entrySchema))
					keys.Add (pair.Key);
			}
			return keys;
		}

		public static List<T> GetDataList<T> () where T : IGDEData, new()
		{
			List<T> list = new List<T> ();
			// Records come in the order DataDictionary enumerates its matching keys.
			foreach (string key in GetKeysList<T> ())
				list.Add (TryGetCustom<T> (key));
			return list;
		}

		public static int GetElementIndex<T> (List<T> list, string key) where T : IGDEData
		{
			// Returns -1 when no element has that key.
			return list.FindIndex (x => x.Key == key);
		}

		public static bool IsNullOrEmpty (this IGDEData data)
		{
			// As an extension method it can be called on a null reference, returning true there
			// instead of throwing.
			return data == null || string.IsNullOrEmpty (data.Key);
		}
	}
}
