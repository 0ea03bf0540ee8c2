/*
 * Fills the level selection screen. On Start it collects every level record whose game mode
 * matches the user's current mode, asks maker for that many icons, and sets up each icon from the
 * record at the same position.
 */
using UnityEngine;
using System.Collections.Generic;

using GameDataEditor;

public class LevelSelect : MonoBehaviour {
    public LevelListMaker maker;
    public SelectType1 pageSelect;

    public bool isAtvMode = false;

    public List<GDELevelDataData> levelDatas = new List<GDELevelDataData>();
    public List<LevelIcon> levelIcons = new List<LevelIcon>();
    
	// Use this for initialization
	void Start ()
    {
        isAtvMode = Main.Sington().GetUserData().isAtvMode;
        
        List<string> allKeys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
        for (int i = 0; i < allKeys.Count; ++ i)
        {
            GDELevelDataData d = GDEDataExtensions.TryGetCustom<GDELevelDataData>(allKeys[i]);
            
            // With requireTargetMode false, levels marked NormalAndAtvMode appear in both modes.
            if (Main.ItemGameModeCheck(d.itemGameMode, isAtvMode, false))
            {
                levelDatas.Add(d);
            }
        }
        
        List<GameObject> list = maker.MakeList(levelDatas.Count);

        string dataHeadKey = Main.GetLevelDataKeyHead(isAtvMode);
        for (int i = 0; i < list.Count; ++ i)
        {
            GDELevelDataData levelData = levelDatas[i];

            LevelIcon levelIcon = list[i].GetComponent<LevelIcon>();
            levelIcons.Add(levelIcon);
            
            // The level number is the record key with the mode prefix removed. In normal mode, the
            // key Level12 gives 12. This assumes every listed key starts with that prefix;
            // otherwise int.Parse fails.
            levelIcon.level = int.Parse(levelData.Key.Remove(0, dataHeadKey.Length));
            levelIcon.showedLevelNum = levelData.showName;
            levelIcon.starCount = levelData.nowStars;

            // The icon's fields are filled before this call, because SetUnLock reads
            // showedLevelNum and starCount.
            if (!levelData.isunlock)
            {
                levelIcon.SetLock();
            }
            else
            {
                levelIcon.SetUnLock();
            }

        }
    }




    public void Back()
    {
        Loading.LoadScene("Garage");
    }
}
