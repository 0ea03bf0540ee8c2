/*
 * Runs the title screen. Start shows the Cover tween, hides the Social panel (showing it on the
 * very first launch) and syncs the ATV-mode unlock UI. The play buttons write isAtvMode into
 * Main's user data before loading a scene. On a mode's first play, as tracked in PlayerPrefs, they
 * go straight to level 1 in "ingame", and to "Garage" after that. ATV mode stays behind an
 * UnlockTypePanel until isAtvModeUnlock is set; the panel's success callback sets it, re-runs
 * CheckAtvModeUnlock and can enter the mode at once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Cover : MonoBehaviour
{
    public Toggle music;
    public Toggle sound;
    /// <summary>
    /// Mirrors whether the Setting tween is shown, so OnSetting can toggle it and OnCloseSetting
    /// can force it closed.
    /// </summary>
    bool isSettingOpen = false;
    /// <summary>
    /// Starts true because Start hides Social; it flips whenever Social is shown or hidden so
    /// ToggleSocial knows which way to go.
    /// </summary>
    bool isHide = true;
    
    /// <summary>
    /// PlayerPrefs key for the ATV first-play check; when left empty the check is skipped and ATV
    /// play always loads the Garage.
    /// </summary>
    public string atvFristTimePlayerPrefWord = string.Empty;
    public List<GameObject> atvModeLockFlags = new List<GameObject>();
    public List<GameObject> atvModeUnlockFlags = new List<GameObject>();
    public UnlockTypePanel atvModeUnlockPanel;
    public bool autoEnterAtvMode = true;
    public string atvModeLockPanelUITween = "ATVUnlockPanel";
    void Start()
    {
        Main.Sington();
        UITween.ShowTween("Cover");
        UITween.SetTweenHide("Social");
        // "FirstOpen" is 0 only until the first launch sets it to 1, so Social opens by itself
        // exactly once.
        if (PlayerPrefs.GetInt("FirstOpen", 0) == 0)
        {
            isHide = false;
            PlayerPrefs.SetInt("FirstOpen", 1);
            UITween.ShowTween("Social");
        }

        CheckAtvModeUnlock();
    }

    public void OnSetting()
    {
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }
        else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }
    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }
    public void OnHelp()
    {
        ChangeScene.StartChange("Help", 2);
    }
    public void OnPlayer()
    {
        Main.Sington().GetUserData().isAtvMode = false;
        if (PlayerPrefs.GetInt("FristTime", 0) == 0)
        {
            PlayerPrefs.SetInt("FristTime", 1);
            Main.Sington().nowlevel = 1;
            Loading.LoadScene("ingame", "Loading");
        }
        else
            Loading.LoadScene("Garage", "Loading");
    }
    public void CheckAtvModeUnlock()
    {
        ToggleOnAtvModeUnlockPanel(false);

        atvModeUnlockPanel.UpdateCoinPriceText();
        atvModeUnlockPanel.UpdateDollarPriceText();
        atvModeUnlockPanel.SetUnlockSuccessCallback(OnAtvModeUnlockSuccess);
        // The panel is offered only while ATV mode is still locked, and the lock and unlock flag
        // objects are always set to opposite states.
        atvModeUnlockPanel.SetAvailable(!Main.Sington().GetUserData().isAtvModeUnlock);

        UnlockTypePanel.ToggleOjectActive(atvModeLockFlags, !Main.Sington().GetUserData().isAtvModeUnlock);
        UnlockTypePanel.ToggleOjectActive(atvModeUnlockFlags, Main.Sington().GetUserData().isAtvModeUnlock);
    }
    public void OnAtvModePlay()
    {
        if (Main.Sington().GetUserData().isAtvModeUnlock)
        {
            OnAtvModePlayWithoutCheck();
        }
        else
        {
            ToggleOnAtvModeUnlockPanel(true);
        }
    }
    public void ToggleOnAtvModeUnlockPanel(bool flag)
    {
        if (flag)
        {
            UITween.ShowTween(atvModeLockPanelUITween);
        }
        else
        {
            UITween.HideTween(atvModeLockPanelUITween);
        }
    }
    public void OnAtvModeUnlockSuccess()
    {
        // The flag is set before the refresh so CheckAtvModeUnlock sees ATV mode as unlocked and
        // hides the panel and lock flags.
        Main.Sington().GetUserData().isAtvModeUnlock = true;
        CheckAtvModeUnlock();
        if (autoEnterAtvMode)
        {
            OnAtvModePlayWithoutCheck();
        }
    }
    public void OnAtvModePlayWithoutCheck()
    {
        Main.Sington().GetUserData().isAtvMode = true;
        if (!string.IsNullOrEmpty(atvFristTimePlayerPrefWord) &&
            PlayerPrefs.GetInt(atvFristTimePlayerPrefWord, 0) == 0)
        {
            PlayerPrefs.SetInt(atvFristTimePlayerPrefWord, 1);
            Main.Sington().nowlevel = 1;

            Loading.LoadScene("ingame", "Loading");
        }
        else
            Loading.LoadScene("Garage", "Loading");
    }
    public void ToggleSocial()
    {
        if (isHide)
        {
            UITween.ShowTween("Social");
            isHide = false;
        }
        else
        {
            UITween.HideTween("Social");
            isHide = true;
        }
    }
}
