/*
 * Central store for user and level data. It is a lazily created singleton that persists across
 * scenes, loads records through GDEDataExtensions, and caches the current level, next level, user
 * and scene records. It also provides money and stock helpers. The level, car and scene accessors
 * read and write either the normal or the ATV fields of the user record, depending on isAtvMode,
 * and every key built here follows that flag. Setting nowlevel or nowScene refreshes the matching
 * caches, and Update opens an exit prompt on Escape outside the loading and in-game scenes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;

using GameDataEditor;

public class Main : MonoBehaviour
{
    // Singleton
    static Main mainSington;

    /// <summary>
    /// On first use, creates a GameObject kept across scene loads and fills the level caches. The
    /// data manager is initialised both here and in Awake, which AddComponent triggers.
    /// </summary>
    public static Main Sington()
    {
        if (mainSington == null)
        {
            GameObject main = new GameObject();
            main.name = "Main";
            DontDestroyOnLoad(main);
            mainSington = main.AddComponent<Main>();
            
            GDEDataExtensions.InitGDEDataManager();

            // Must follow the data manager initialisation, because both calls read the user record
            // to build their keys.
            mainSington.GetNowLevelData();
            mainSington.GetNextLevelData();
            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }

    void Awake()
    {
        // Init all the data things
        GDEDataExtensions.InitGDEDataManager();
    }
    
    // Data Cache
    [SerializeField] GDELevelDataData _nowLevel = new GDELevelDataData();
    [SerializeField] GDELevelDataData _nextLevel = new GDELevelDataData();
    [SerializeField] GDEUserDataData _userData = new GDEUserDataData();
    [SerializeField] GDESceneDataData _nowSceneData = new GDESceneDataData();


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Contains matches any scene name that holds ingame, so all such scenes are skipped.
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName.Contains("ingame")) return;

            // Searching by name stops a second prompt from being created while one exists. The
            // clone is renamed so that this search finds it.
            if (GameObject.Find("ExitGame") == null)
            {
                (Instantiate(Resources.Load("ExitGame")) as GameObject).name = "ExitGame";
            }

        }
    }
    
    #region Simple things , all the internal implemented functions


    public GDELevelDataData GetNowLevelData()
    {
        string key = GetLevelDataKey(nowlevel);
        // Reloads only when the cache is empty or holds a different key, so repeated calls for the
        // same level reuse the cached record.
        if (_nowLevel.IsNullOrEmpty() || _nowLevel.Key != key)
        {
            GDEDataExtensions.TryGetCustom(key, out _nowLevel);
        }

        return _nowLevel;
    }

    public GDELevelDataData GetNextLevelData()
    {
        string key = GetLevelDataKey(nowlevel + 1);
        // When no record exists for nowlevel + 1, the cache is replaced by an empty record.
        // IsLastLevel and IsNextLevelUnlockOrEmpty then read that as no next level.
        if (GDEDataExtensions.ExistKey(key))
        {

            // For time being, we just append the next level content
            if (_nextLevel.IsNullOrEmpty() || _nextLevel.Key != key)
            {
                GDEDataExtensions.TryGetCustom(key, out _nextLevel);
            }
        }
        else
            _nextLevel = new GDELevelDataData();
        return _nextLevel;
    }

    /// <summary>
    /// Reads only the cache, so the result reflects the last GetNextLevelData call or nowlevel
    /// change.
    /// </summary>
    public bool IsNextLevelUnlockOrEmpty()
    {
        if (_nextLevel.IsNullOrEmpty() || _nextLevel.isunlock)
            return true;
        else
            return false;
    }

    public bool IsLastLevel()
    {
        if (_nextLevel.IsNullOrEmpty())
            return true;
        else
            return false;
    }

    /// <summary>
    /// Changes only the cached record. With no next level, it does nothing.
    /// </summary>
    public void SetNextLevelUnlock()
    {
        if (!_nextLevel.IsNullOrEmpty())
        {
            _nextLevel.isunlock = true;
        }
    }

    public GDELevelDataData GetLevelData(int levelIndex)
    {
        string key = GetLevelDataKey(levelIndex);

        GDELevelDataData levelData = new GDELevelDataData();
        GDEDataExtensions.TryGetCustom(key, out levelData);

        return levelData;
    }


    public static string GetLevelDataKey(int levelIndex)
    {
        return GetLevelDataKey(levelIndex, Sington().GetUserData().isAtvMode);
    }

    /// <summary>
    /// Always uses the ATV prefix, whatever the user's mode is.
    /// </summary>
    public static string GetLevelDataname(int levelIndex)
    {
        return "AtvModeLevel" + levelIndex;
    }

    /// <summary>
    /// A key is the mode prefix followed by the index. Index 3 gives Level3 in normal mode and
    /// AtvModeLevel3 in ATV mode.
    /// </summary>
    public static string GetLevelDataKey(int levelIndex, bool isAtvMode)
    {
        return GetLevelDataKeyHead(isAtvMode) + levelIndex;
    }

    public static string GetLevelDataKeyHead(bool isAtvMode)
    {
        if (isAtvMode)
            return "AtvModeLevel";
        else
            return "Level";
    }
    

    // Get User Data
    public GDEUserDataData GetUserData()
    {
        // Loaded once under the fixed key UserData. Later calls return the same cached object, so
        // money and progress changes all land on it.
        if (_userData.IsNullOrEmpty())
        {
            GDEDataExtensions.TryGetCustom("UserData", out _userData);
        }

        return _userData;
    }

    public GDESceneDataData GetNowSceneData()
    {
        // Keyed by nowScene, so a change of scene name triggers a reload on the next call.
        if (_nowSceneData.IsNullOrEmpty() || _nowSceneData.Key != nowScene)
        {
            GDEDataExtensions.TryGetCustom(nowScene, out _nowSceneData);
        }

        return _nowSceneData;
    }

    #endregion

    #region color : money , including the count as Good(like : turbo) sell and buy

    public static bool CheckEnoughtMoney(GDEUnLockItemData item)
    {
        return CheckEnoughtMoney(item.coin);
    }

    public static bool CheckEnoughtMoney(int count)
    {
        // The comparison is inclusive: a balance of 100 covers a cost of 100.
        return (Sington().GetUserData().money >= count);
    }

    public static void EarnMoney(int count, bool playSoundEffect = true)
    {
        AdjustMoney(count, playSoundEffect);
    }

    /// <summary>
    /// Charges the coin price, then lowers the item's stock.
    /// </summary>
    public static void PayMoeny(GDEUnLockItemData item, bool playSoundEffect = true)
    {
        PayMoeny(item.coin, playSoundEffect);
        SellUnlockItems(item);
    }

    public static void PayMoeny(int count, bool playSoundEffect = true)
    {
        AdjustMoney(-count, playSoundEffect);
    }

    public static void AdjustMoney(int countOffset, bool playSoundEffect)
    {
        // The balance is not clamped. ItemBuyButton.BuyYes checks CheckEnoughtMoney before paying.
        Sington().GetUserData().money = Sington().GetUserData().money + countOffset;

        if (playSoundEffect)
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
    }

    public static bool CheckUnlockItemsAvailable(GDEUnLockItemData item)
    {
        // Only a stock of exactly 0 counts as unavailable. The unlimited marker -1 and any
        // positive stock both pass.
        if (item.goodCount == 0)
        {
            return false;
        }

        return true;
    }
        
    public static void SellUnlockItems(GDEUnLockItemData item)
    {
        // NOTICE: assume goodcount = -1 , means infinity good
        // assume , all item have a default limit to sell
        if (item == null)
        {
            Debug.LogError("GDEUnLockItemData Item is null");
            return;
        }

        // A stock of -1 means unlimited and is never decremented.
        if (item.goodCount == -1)
            return;

        if (item.goodCount > 0)
        {
            // Every sale while stock remains also runs this method on the item named by
            // firstPurchaseUnlock, so linked stocks fall together.
            --item.goodCount;

            // Auto unlcok if Item have AutoUnlock Condition
            if (!string.IsNullOrEmpty(item.firstPurchaseUnlock))
            {
                GDEUnLockItemData unlock;
                GDEDataExtensions.TryGetCustom(item.firstPurchaseUnlock, out unlock);
                SellUnlockItems(unlock);
            }
        }
        else
        {
            Debug.Log(item.Key + " --> Good have been sell out. Shouldn't be sell again");
        }
    }
    #endregion

    #region Wrapped Accessors

    public int nowlevel
    {
        // Picks nowAtvModeLevel or nowlevel from the user record, depending on isAtvMode.
        get { return GetUserData().isAtvMode ? GetUserData().nowAtvModeLevel : GetUserData().nowlevel; }
        set
        {
            if (GetUserData().isAtvMode)
                GetUserData().nowAtvModeLevel = value;
            else
                GetUserData().nowlevel = value;

            // Both level caches are refreshed after the store, so GetNowLevelData and the
            // next-level checks match the new index.
            GetNowLevelData();
            GetNextLevelData();
        }
    }


    public string nowcar{
        get { return GetUserData().isAtvMode ? GetUserData().nowAtvModeCar : GetUserData().nowcar; }
        set {
            if (GetUserData().isAtvMode)
                GetUserData().nowAtvModeCar= value;
            else
                GetUserData().nowcar= value;
        }
    }

    public string nowScene
    {
        get { return GetUserData().isAtvMode ? GetUserData().nowAtvModeScene : GetUserData().nowScene; }
        set {
            if (GetUserData().isAtvMode)
                GetUserData().nowAtvModeScene= value;
            else
                GetUserData().nowScene = value;

            // Refreshes the scene cache so it matches the new name.
            GetNowSceneData();
        }
    }
    #endregion


    public static float animatorSpeed
    {
        get
        {
            // Loads the user record first if the cached field is null.
            if (Sington()._userData == null)
            {
                Sington().GetUserData();
            }
            return Sington()._userData.animatorSpeed;
        }
    }

    #region ItemGameMode

    /// <summary>
    /// Returns true for NormalAndAtvMode (unless requireTargetMode is set), for Normal in normal
    /// mode, and for AtvMode in ATV mode. For example, an AtvMode item checked in normal mode
    /// returns false.
    /// </summary>
    public static bool ItemGameModeCheck(GDEItemGameModeData itemGameMode, bool isAtvMode, bool requireTargetMode = false)
    {
        if ((!requireTargetMode && itemGameMode.Key == GDEItemGameModeDataKeys.NormalAndAtvMode.ToString())
            || (itemGameMode.Key == GDEItemGameModeDataKeys.Normal.ToString() && isAtvMode == false)
            || (itemGameMode.Key == GDEItemGameModeDataKeys.AtvMode.ToString() && isAtvMode == true))
            return true;
        return false;
    }

    #endregion
}
