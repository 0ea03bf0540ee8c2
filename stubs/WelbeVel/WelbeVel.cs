// Stand-in for WelbeVel's cross-promotion SDK (asset-store package, not served by any registry): the more-games window only logs that it would show.
using UnityEngine;

namespace WelbeVel.Common
{
    public class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T GetInstance()
        {
            if (instance == null) instance = new T();
            return instance;
        }
    }
}

namespace WelbeVel.MoreGames
{
    public class MoreGamesManager
    {
        public void Show()
        {
            Debug.Log("[more games] would show the more-games window");
        }
    }
}
