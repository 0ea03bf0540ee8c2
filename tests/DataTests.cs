/*
 * Checks the saved game data through the World base class: a first load of Cover gives 5000 coins,
 * level 1 and scene1, and money, unlock flags, levels and edited fields read back the same after
 * Restart. Other cases trace buying and selling unlock items, level progression in normal and ATV
 * mode, the game-mode filter for items, and the Reset methods, whose restored values also outlast
 * a Restart.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

public class DataTests : World
{
    [Fact]
    public void GameDataLoadsOnFirstUseAndLastsAfterRestart()
    {
        Load("Cover");
        Assert.Equal(5000, User.money);
        Assert.Equal("Level1", M.GetNowLevelData().Key);
        Assert.Equal("Level2", M.GetNextLevelData().Key);
        Assert.Equal("scene1", M.GetNowSceneData().Key);
        // GetLevelDataKey adds the AtvMode prefix only for a true flag, yet GetLevelDataname gives
        // the ATV key although normal mode is on here.
        Assert.Equal("Level7", Main.GetLevelDataKey(7));
        Assert.Equal("AtvModeLevel7", Main.GetLevelDataKey(7, true));
        Assert.Equal("Level", Main.GetLevelDataKeyHead(false));
        Assert.Equal("AtvModeLevel3", Main.GetLevelDataname(3));

        // 5000 + 250 = 5250; with level 2 unlocked and made current, the next level becomes
        // Level3.
        Main.EarnMoney(250);
        M.SetNextLevelUnlock();
        M.nowlevel = 2;
        Restart();
        Load("Cover");
        Assert.Equal(5250, User.money);
        Assert.Equal(2, M.nowlevel);
        Assert.True(M.GetLevelData(2).isunlock);
        Assert.Equal("Level3", M.GetNextLevelData().Key);
    }

    [Fact]
    public void PayingChecksMoneyAndSellsTheItem()
    {
        Load("Cover");
        GDEUnLockItemData atv = Data<GDEUnLockItemData>("atvModeUnlock");
        Assert.True(Main.CheckEnoughtMoney(atv));
        Assert.False(Main.CheckEnoughtMoney(5001));
        // The ATV unlock costs 2000: 5000 - 2000 + 500 = 3500, and its goodCount ends at 0, so a
        // fresh lookup of the same key is no longer available.
        Main.PayMoeny(atv);
        Main.EarnMoney(500, false);
        Assert.Equal(3500, User.money);
        Assert.Equal(0, atv.goodCount);
        Assert.False(Main.CheckUnlockItemsAvailable(Data<GDEUnLockItemData>("atvModeUnlock")));
        // Exactly one Buy sound line is logged, so EarnMoney with false adds none.
        Assert.Single(Log.Split('\n'), l => l.Trim() == "[sound] Buy");
    }

    [Fact]
    public void SellUnlockItems_SoldOutNeverRunsOutAndLinkedItem()
    {
        // No Load runs first here. Selling sceneUnlock3 also empties its _FirstPurchase item; a
        // second sale keeps 0 and logs the sold-out line instead.
        GDEUnLockItemData scene = Data<GDEUnLockItemData>("sceneUnlock3");
        Main.SellUnlockItems(scene);
        Assert.Equal(0, scene.goodCount);
        Assert.Equal(0, Data<GDEUnLockItemData>("sceneUnlock3_FirstPurchase").goodCount);
        Main.SellUnlockItems(scene);
        Assert.Equal(0, scene.goodCount);
        Assert.Contains("sceneUnlock3 --> Good have been sell out", Log);

        // A goodCount of -1 is not counted down, so the item stays available; two payments of 500
        // take 5000 to 4000.
        GDEUnLockItemData car = Data<GDEUnLockItemData>("carUnlock2");
        Main.PayMoeny(car);
        Main.PayMoeny(car);
        Assert.Equal(-1, car.goodCount);
        Assert.True(Main.CheckUnlockItemsAvailable(car));
        Assert.Equal(4000, User.money);

        errorsExpected = true;
        Main.SellUnlockItems(null);
        Assert.Contains("ERROR: GDEUnLockItemData Item is null", Log);
    }

    [Fact]
    public void LevelProgressionFollowsTheMode()
    {
        Load("Cover");
        Assert.False(M.IsLastLevel());
        Assert.False(M.IsNextLevelUnlockOrEmpty());
        // Only the level after the current one opens: level 2, not level 3.
        M.SetNextLevelUnlock();
        Assert.True(M.IsNextLevelUnlockOrEmpty());
        Assert.True(M.GetLevelData(2).isunlock);
        Assert.False(M.GetLevelData(3).isunlock);
        Assert.Equal(1f, Main.animatorSpeed);

        // In ATV mode M's nowlevel, nowcar and nowScene hold their own values while User's normal
        // ones stay 1, car1 and scene1; leaving the mode shows those again through M.
        User.isAtvMode = true;
        M.nowlevel = 3;
        M.nowcar = "car15";
        M.nowScene = "scene7";
        Assert.Equal("AtvModeLevel3", M.GetNowLevelData().Key);
        Assert.Equal("AtvModeLevel4", M.GetNextLevelData().Key);
        Assert.Equal("scene7", M.GetNowSceneData().Key);
        Assert.Equal(1, User.nowlevel);
        Assert.Equal("car1", User.nowcar);
        Assert.Equal("scene1", User.nowScene);
        User.isAtvMode = false;
        Assert.Equal(1, M.nowlevel);
        Assert.Equal("car1", M.nowcar);
    }

    [Fact]
    public void ItemGameModeCheck_MatchesTheMode()
    {
        GDEItemGameModeData normal = Data<GDEItemGameModeData>("Normal");
        GDEItemGameModeData atv = Data<GDEItemGameModeData>("AtvMode");
        GDEItemGameModeData both = Data<GDEItemGameModeData>("NormalAndAtvMode");
        Assert.True(Main.ItemGameModeCheck(normal, false));
        Assert.False(Main.ItemGameModeCheck(normal, true));
        Assert.True(Main.ItemGameModeCheck(atv, true));
        Assert.False(Main.ItemGameModeCheck(atv, false));
        Assert.True(Main.ItemGameModeCheck(both, true));
        Assert.True(Main.ItemGameModeCheck(both, false));
        // A true third argument makes even the both-modes item fail in normal mode.
        Assert.False(Main.ItemGameModeCheck(both, false, true));
    }

    // The player picks the last level from the list after having played level 1.
    [Fact]
    public void LastLevel_HasNoNextLevel()
    {
        Load("Cover");
        // Three NextPage clicks reach the page with Level_39, the zero-based icon of level 40.
        Data<GDELevelDataData>("Level40").isunlock = true;
        Load("SceneSelect");
        Do("click NextPage", "click NextPage", "click NextPage", "click Level_39");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(40, M.nowlevel);
        Assert.True(M.IsLastLevel());
        Assert.True(M.IsNextLevelUnlockOrEmpty());
        // At the last level SetNextLevelUnlock does not wrap round to level 2.
        M.SetNextLevelUnlock();
        Assert.False(M.GetLevelData(2).isunlock);
    }

    [Fact]
    public void DataClassesSaveOnSetAndResetToTheFile()
    {
        GDECarData car = Data<GDECarData>("car2");
        Assert.Equal("Bus 2", car.carname);
        Assert.Equal("carUnlock2", car.unLockItem.Key);
        Assert.Equal("Normal", car.itemGameMode.Key);
        Assert.Equal(5, car.paint_list.Count);
        // Each setter saves at once, so every value set here survives the Restart below.
        car.isunlock = true;
        car.nowLevel = 3;
        car.paint_list[1].isunlock = true;
        Data<GDESceneDataData>("scene2").isunlock = true;
        GDEShopData pack = Data<GDEShopData>("pack3");
        Assert.True(pack.hotFlag);
        Assert.Equal("cashPackUnlock3", pack.unLockItem.Key);
        pack.hotFlag = false;
        Data<GDEItemGameModeData>("Normal").TypeName = "Changed";
        Data<GDEUnLockItemData>("sceneUnlock2").goodCount = 0;

        Restart();
        car = Data<GDECarData>("car2");
        GDEItemData paint = Data<GDEItemData>("car2_Paint2");
        GDESceneDataData scene = Data<GDESceneDataData>("scene2");
        pack = Data<GDEShopData>("pack3");
        GDEItemGameModeData mode = Data<GDEItemGameModeData>("Normal");
        // paint_list[1] and the car2_Paint2 record show the same unlock, and scene2's unLockItem
        // is sceneUnlock2, whose 0 set above is read through it.
        Assert.True(car.isunlock && car.paint_list[1].isunlock && paint.isunlock && scene.isunlock);
        Assert.Equal(3, car.nowLevel);
        Assert.False(pack.hotFlag);
        Assert.Equal("Changed", mode.TypeName);
        Assert.Equal(0, scene.unLockItem.goodCount);

        // Reset_isunlock restores one field and ResetAll every field; scene.ResetAll also puts the
        // linked item's goodCount back to 1, and the resets survive another Restart.
        car.Reset_isunlock();
        Assert.False(car.isunlock);
        car.ResetAll();
        paint.ResetAll();
        scene.ResetAll();
        pack.Reset_hotFlag();
        mode.ResetAll();
        Assert.Equal(1, car.nowLevel);
        Assert.False(paint.isunlock || scene.isunlock);
        Assert.Equal(1, scene.unLockItem.goodCount);
        Assert.True(pack.hotFlag);
        Assert.Equal("Normal", mode.TypeName);
        Restart();
        Assert.False(Data<GDECarData>("car2").isunlock);
        Assert.Equal(1, Data<GDEUnLockItemData>("sceneUnlock2").goodCount);
    }
}
