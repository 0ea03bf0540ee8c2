/*
 * Helpers that look up components by a type-name string instead of a generic type, and that
 * destroy a GameObject in either play mode or edit mode.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ExtensityMethodLibrary
{
	public static class ExtensityMethod
	{
		public static Component GetComponentInChildren(GameObject go, string typeName, bool includeInactive)
		{
			List<Component> list = GetComponentsInChildren(go, typeName, includeInactive);
			// Returns the first match in the order GetComponentsInChildren yields components, or
			// null when nothing matches.
			return list.Count > 0 ? list[0] : null;
		}

		public static List<Component> GetComponentsInChildren(GameObject go, string typeName, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			foreach (Component component in go.GetComponentsInChildren<Component>(includeInactive))
			{
				// Type.Name is the short name without namespace, so any class of that name in any
				// namespace matches; a generic type's name carries its arity, as in List`1.
				if (component.GetType().Name == typeName)
				{
					list.Add(component);
				}
			}
			return list;
		}

		public static void DestroyObject(this GameObject go)
		{
			// Object.Destroy is not allowed outside play mode, so edit-mode calls use
			// DestroyImmediate, which removes the object at once rather than at the end of the
			// frame.
			if (Application.isPlaying)
			{
				Object.Destroy(go);
			}
			else
			{
				Object.DestroyImmediate(go);
			}
		}
	}
}
