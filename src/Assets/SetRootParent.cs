/*
 * Moves this object under one shared "RootParent" object at the world origin, in Awake or in Start
 * as setParentInAwake chooses. The parent is created on first access and shared by every instance
 * through the static field; if it is destroyed, Unity's null check makes the next access build a
 * new one.
 */
using UnityEngine;

public class SetRootParent : MonoBehaviour {
    private static Transform _rootParent;
    public bool setParentInAwake;

    static Transform rootParent
    {
        get
        {
            if (_rootParent == null)
            {
                _rootParent = new GameObject("RootParent").transform;
                _rootParent.transform.position = Vector3.zero;
                _rootParent.transform.rotation = Quaternion.identity;
                _rootParent.transform.localScale = Vector3.one;
            }
            return _rootParent;
        }
    }
    void Awake()
    {
        if (setParentInAwake)
        {
            SetToRootParent();
        }
    }
	// Use this for initialization
	void Start () {
        if (!setParentInAwake)
        {
            SetToRootParent();
        }
	}

    [ContextMenu("SetToRootParent")]
    public void SetToRootParent()
    {
        transform.parent = rootParent;
    }
}
