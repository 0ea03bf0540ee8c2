/*
 * Switches a button between its chosen and unchosen look by turning one state object on and the
 * other off, alone or for a list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThreeStateButton : MonoBehaviour
{
    public Button _button;
    public GameObject choosedState;
    public GameObject unchoosedState;

    public void SetChoosed(bool flag)
    {
        UnlockTypePanel.ToggleOjectActive(choosedState, flag);
        UnlockTypePanel.ToggleOjectActive(unchoosedState, !flag);
    }

    public static void SetChoosed(List<ThreeStateButton> buttons, bool flag)
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // Null entries are skipped.
            if (buttons[i] != null)
                buttons[i].SetChoosed(flag);
        }
    }
}
