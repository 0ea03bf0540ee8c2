// Stand-in for ZallalinForAdmob (store and ads SDK, asset-store package, not served by any registry): billing never pays and no rewarded video is ready unless a test says so.
using UnityEngine;

namespace ZallalinForAdmob
{
    public class ZallalinComponent : MonoBehaviour
    {
        public virtual void BuySucceeded() { }
    }

    public class ZallalinSDK
    {
        static ZallalinSDK instance;

        public bool rewardedVideoReady;

        public static ZallalinSDK Instance()
        {
            if (instance == null) instance = new ZallalinSDK();
            return instance;
        }

        public void BillItem(ZallalinComponent component, string purchaseId)
        {
            Debug.Log("[billing] " + purchaseId + ": not paid (no store here)");
        }

        public bool ShowRewardedVideo()
        {
            Debug.Log(rewardedVideoReady ? "[ads] rewarded video watched" : "[ads] no rewarded video available");
            return rewardedVideoReady;
        }
    }
}
