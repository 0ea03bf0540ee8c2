/*
 * Shows one of two groups of UI objects depending on the user's isAtvMode flag read from Main. On
 * Awake it activates atvModeItems and deactivates normalModeItems when the flag is set, or the
 * reverse when it is not. SetTargetState reapplies the current isAtvMode without reading the flag
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModeUISetter : MonoBehaviour {
    public bool isAtvMode ;
    public List<GameObject> normalModeItems = new List<GameObject>();
    public List<GameObject> atvModeItems = new List<GameObject>();
	// Use this for initialization
	void Awake () 
    {
        // Awake runs even when the component is disabled, so this check keeps a disabled setter
        // from changing the UI.
        if (this.enabled)
        {
            CheckUIMode();   
        }
    }
	
	void Start () 
    {
	
	}
    void Update()
    { }

    public void CheckUIMode() 
    {
        isAtvMode = Main.Sington().GetUserData().isAtvMode;
        SetTargetState();
    }
    public void SetTargetState() 
    {
        UnlockTypePanel.ToggleOjectActive(normalModeItems, !isAtvMode);
        UnlockTypePanel.ToggleOjectActive(atvModeItems, isAtvMode);
    }
}
