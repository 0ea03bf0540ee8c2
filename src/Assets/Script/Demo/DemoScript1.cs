/*
 * On Start and from the context menu, looks up components by the type name targetTypeName through
 * the ExtensityMethod helpers, optionally including inactive objects. It stores the single result
 * in current and the list result in list.
 */
using UnityEngine;
using System.Collections.Generic;

using ExtensityMethodLibrary;

public class DemoScript1 : MonoBehaviour {


	public bool includeInactive;
	public string targetTypeName;
	public Component current;
	public List<Component> list=new List<Component> ();
	// Use this for initialization
	void Start () {
		GetComponentList ();
	}

	[ContextMenu("GetComponentList")]
	public void GetComponentList(){

		current = ExtensityMethod.GetComponentInChildren (gameObject, targetTypeName, includeInactive);

		list = ExtensityMethod.GetComponentsInChildren (gameObject, targetTypeName, includeInactive);
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
