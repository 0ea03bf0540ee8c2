/*
 * Shows a dialog built from the WatchAdDialog resource under the FWindow object, and AddInfo
 * closes the tracked one first so that one is tracked at a time. Yes and Watch close it and
 * SendMessage a stored method name to the target. Watch does so only when the rewarded video call
 * returns true, and otherwise shows the no-ad info.
 */
using UnityEngine;
using UnityEngine.UI;
using ZallalinForAdmob;

public class WatchAdToUnlockItem : MonoBehaviour {

    private static WatchAdToUnlockItem sington;
    public Text info;
    public Text coin;
    public GameObject messTarget;
    public string yesFunction;
    public string watchFunction;

    public static void AddInfo(GameObject target, string info, string coin, string yesFunction, string watchFunction)
    {
        CloseInfo();

        sington = ((GameObject)GameObject.Instantiate(Resources.Load("WatchAdDialog"))).GetComponent<WatchAdToUnlockItem>();
        sington.transform.SetParent(GameObject.Find("FWindow").transform, false);
        sington.info.text = info;
        sington.coin.text = coin;
        sington.messTarget = target;
        sington.yesFunction = yesFunction;
        sington.watchFunction = watchFunction;
    }

    public static void CloseInfo()
    {
        if (sington != null)
        {
            sington.OnClose();
        }
    }

    public void OnYes()
    {
        // Closing first clears sington, so a handler that opens a new dialog through AddInfo does
        // not have it closed straight away; Destroy is deferred, so this method still runs to its
        // end.
        OnClose();
        messTarget.SendMessage(yesFunction);
    }

    public void OnWatch()
    {
        if (ZallalinSDK.Instance().ShowRewardedVideo())
        {
            OnClose();
            messTarget.SendMessage(watchFunction);
        }
        else
        {
            InfoWindowsCtrl.AddNoAdInfo();
        }
    }

    public void OnClose()
    {
        // Clears the static only when it points at this dialog, so closing an older instance
        // leaves a newer one tracked.
        if (sington == this)
        {
            sington = null;
        }
        Destroy(gameObject);
    }
}
