// Stand-in for Master Audio (asset-store package, not served by any registry): no audio here, a played sound is logged by name.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string sType)
        {
            Debug.Log("[sound] " + sType);
        }
    }
}
