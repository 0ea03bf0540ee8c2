/*
 * Drives the garage, level list and first-purchase screens with scripted clicks and waits through
 * the World base class, then reads back what is shown, texts, bar fills, money and data flags. A
 * fresh garage starts on car1 with 5000 coins, so prices show up as differences: car2's unlock or
 * BuyCar takes 500, an upgrade 200, a paint 100. Store purchases only log "not paid" through
 * ZallalinSDK, so the paid branch is reached by calling BuySucceeded directly, and ad unlocks pass
 * only once rewardedVideoReady is set. Restart between steps checks what the first-purchase offer
 * and the daily screens keep.
 */
using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZallalinForAdmob;

public class GarageTests : World
{
    /// <summary>
    /// Index 2 is the middle of the five active cells, Cell_3_3 to Cell_7_7 on opening, which holds
    /// the chosen item; the cast throws if that cell is another view type.
    /// </summary>
    static CarItemsView Centre(EnhancedUI.EnhancedScroller.EnhancedScroller scroller) => (CarItemsView)scroller.activeCellViews[2];

    [Fact]
    public void GarageOpensOnTheCurrentCar()
    {
        Garage g = OpenGarage();
        // 16 cars but only five cells active; car1 sits unlocked in the middle cell, Cell_5_5, and
        // car2 in Cell_6_6 is locked and marked new.
        Assert.Equal(16, g.cars.Count);
        Assert.Equal("car1", g.GetNowCar().Key);
        Transform cells = Find("CarScroller").transform;
        Assert.Equal(new[] { "Cell_3_3", "Cell_4_4", "Cell_5_5", "Cell_6_6", "Cell_7_7" },
            Enumerable.Range(0, cells.childCount).Select(i => cells.GetChild(i)).Where(c => c.gameObject.activeSelf).Select(c => c.name));
        Assert.False(Shown("Cell_5_5/Lock") || Shown("Cell_5_5/New"));
        Assert.True(Shown("Cell_6_6/Lock") && Shown("Cell_6_6/New"));
        Assert.False(Shown("Cell_6_6/Gift"));
        Assert.False(Shown("CarLock"));
        Assert.Equal("200", g.carCoinUpdatePrice.text);
        // Bar fills are fractions: speed 47/63, handling 35/47, and one of the five upgrade bars
        // filled at level 1.
        Assert.Equal(47f / 63f, g.speedPropertyDisplayer[0].bar.fillAmount, 4);
        Assert.Equal(35f / 47f, g.handlerPropertyDisplayer[0].bar.fillAmount, 4);
        Assert.Equal(new[] { 1f, 0f, 0f, 0f, 0f }, g.upgradePropertyDisplayer.Select(p => p.bar.fillAmount));
        Assert.Equal(new[] { "Bus1" }, g.carShows.Where(c => c.activeSelf).Select(c => c.name.Replace("ShowBus/", "").Replace("(Clone)", "")));

        // After this pick the first two cells carry the gift mark, and once 0.3 seconds pass the
        // lock banner shows its gift part instead of the coin part.
        Pick(1);
        Assert.True(Shown("Cell_0_0/Gift") && Shown("Cell_1_1/Gift"));
        Assert.False(Shown("Cell_2_2/Gift"));
        Do("wait 0.3");
        Assert.True(Shown("CarLock") && Shown("GiftPart"));
        Assert.False(Shown("CoinPart"));
    }

    [Fact]
    public void ChoosingACarByClickOrSwipe()
    {
        Garage g = OpenGarage();
        // Clicking the cell right of the middle chooses car2 and clears its new flag and New mark;
        // the paint and wheel scrollers then centre on the first item of whichever car is chosen.
        Do("click Cell_6_6", "wait 0.3");
        Assert.Equal("car2", g.GetNowCar().Key);
        Assert.False(g.GetNowCar().showNewCarFlag);
        Assert.False(Shown("Cell_6_6/New"));
        Assert.Contains("[sound] ChangeCar", Log);
        Assert.True(Shown("CarLock"));
        Do("click PaintTab");
        Assert.Equal("car2_Paint1", Centre(g.paintScroller)._data.Key);
        Do("click BuyCarTab");
        Pick(0);
        Assert.Equal("car6", g.GetNowCar().Key);
        Do("click WheelTab");
        Assert.Equal("car6_Wheel1", Centre(g.wheelScroller)._data.Key);
        Assert.Equal("car6_Paint1", Centre(g.paintScroller)._data.Key);
    }

    [Fact]
    public void BuyingACarWithCoins()
    {
        Garage g = OpenGarage();
        // Bus 2 chosen on another tab, away and back: the lock banner is there at the first visit of the tab.
        Do("click PaintTab", "click Cell_6_6", "wait 0.3", "click Cell_5_5", "wait 0.3", "click Cell_6_6", "wait 0.3");
        // BuyCar takes car2's 500 coins, 5000 to 4500, hides both lock marks and logs the coin
        // unlock for analytics.
        Do("click BuyCarTab", "wait 0.3", "click BuyCar", "wait 0.3");
        Assert.True(g.GetNowCar().isunlock);
        Assert.Equal(4500, User.money);
        Assert.False(Shown("CarLock"));
        Assert.False(Shown("Cell_6_6/Lock"));
        Assert.Contains("[analytics] item success: Unlock Vehicle, ByCoins", Log);
    }

    [Fact]
    public void BuyCar_WithoutEnoughCashOffersTheShop()
    {
        Garage g = OpenGarage();
        // Paying 4000 leaves 1000, too little for the picked car; Yes on the not-enough dialog
        // opens the shop while car and money stay unchanged.
        Main.PayMoeny(4000, false);
        Pick(7);
        Do("click BuyCar");
        Assert.Equal(InfoWindowsCtrl.notenoughMoney, TextOf("Dialog(Clone)/Info"));
        Do("click Yes");
        Assert.True(Shown("ShopPanle"));
        Assert.False(g.GetNowCar().isunlock);
        Assert.Equal(1000, User.money);
    }

    [Fact]
    public void UnlockPanelByCoinsAndDollars()
    {
        Garage g = OpenGarage();
        Do("click Cell_6_6", "wait 0.3");
        Assert.True(Shown("CarUnlockPanel/CoinPart"));
        Assert.False(Shown("CarUnlockPanel/DollarPart"));
        // car2's coin price is 500, the same amount BuyCar takes.
        Assert.Equal("500", TextOf("CoinPrice"));
        Do("click UnlockByCoins", "wait 0.3");
        Assert.True(g.GetNowCar().isunlock);
        Assert.Equal(4500, User.money);
        Assert.False(Shown("CarLock"));

        // car8 offers both coins and dollars, the dollar part showing the store id; the store logs
        // not paid, and only BuySucceeded unlocks it, leaving the 4500 coins untouched.
        Pick(3);
        Assert.Equal("car8", g.GetNowCar().Key);
        Assert.True(Shown("DollarPart") && Shown("CoinPart"));
        Assert.Equal("com.game.carunlock8", TextOf("DollarPrice"));
        Do("click UnlockByDollars");
        Assert.Contains("com.game.carunlock8: not paid", Log);
        Assert.False(g.GetNowCar().isunlock);
        g.carUnlockPanel.BuySucceeded(); // the store's paid answer, test only
        Assert.True(g.GetNowCar().isunlock);
        Assert.Equal(4500, User.money);
    }

    [Fact]
    public void UnlockPanel_AdNeedsAnAdRealMoneyNeedsPayingAndAtvCarsOnlyTip()
    {
        Garage g = OpenGarage();
        // Without a ready rewarded video the ad button opens the no-ad dialog and the car stays
        // locked; after Ok and setting the flag the same click unlocks it.
        Pick(2);
        Assert.True(Shown("WatchAdPart"));
        Do("click UnlockByAd");
        Assert.Equal(InfoWindowsCtrl.notAdCheckinternet, TextOf("DialogNoAd(Clone)/Info"));
        Assert.False(g.GetNowCar().isunlock);
        Do("click Ok");
        ZallalinSDK.Instance().rewardedVideoReady = true;
        Do("click UnlockByAd");
        Assert.True(g.GetNowCar().isunlock);

        // Real-money buying goes through the same not-paid store; the first BuySucceeded unlocks
        // car8, the second takes it straight to level 5.
        Pick(3);
        g.OnRealMoneyBuy();
        Assert.Contains("com.game.carunlock8: not paid", Log);
        Assert.False(g.GetNowCar().isunlock);
        g.BuySucceeded(); // paid answers, test only: unlock, then upgrade to the top
        Assert.True(g.GetNowCar().isunlock);
        g.BuySucceeded();
        Assert.Equal(5, g.GetNowCar().nowLevel);

        // This car shows only the atvMotoUnlockTip text, with no coin or dollar price.
        Pick(14);
        Assert.True(Shown("TipPart"));
        Assert.False(Shown("CoinPart") || Shown("DollarPart"));
        Assert.Equal(g.atvMotoUnlockTip, TextOf("TipPart/Tip"));
    }

    [Fact]
    public void UpgradingACar()
    {
        Garage g = OpenGarage();
        // One upgrade from level 1 costs 200, 5000 to 4800, fills the second of five bars and
        // raises speed from 47/63 to 51/63.
        Do("click UpgradeTab", "click UpgradeButton");
        Assert.Equal(2, g.GetNowCar().nowLevel);
        Assert.Equal(4800, User.money);
        Assert.Equal(new[] { 1f, 1f, 0f, 0f, 0f }, g.upgradePropertyDisplayer.Select(p => p.bar.fillAmount));
        Assert.Equal(51f / 63f, g.speedPropertyDisplayer[0].bar.fillAmount, 4);
        Assert.Contains("[sound] upgrade", Log);
    }

    [Fact]
    public void Upgrade_StopsAtLevelFiveAndNeedsCash()
    {
        Garage g = OpenGarage();
        // From level 4 one upgrade reaches 5 and the button hides; the picked car, at level 1,
        // shows it again, and with no money the click opens the not-enough dialog and leaves level
        // 1.
        g.GetNowCar().nowLevel = 4;
        Do("click UpgradeTab", "click UpgradeButton", "wait 0.3");
        Assert.Equal(5, g.GetNowCar().nowLevel);
        Assert.False(Shown("UpgradeButton"));
        Pick(6);
        Assert.True(Shown("UpgradeButton"));
        Main.PayMoeny(User.money, false);
        Do("click UpgradeButton");
        Assert.Equal(InfoWindowsCtrl.notenoughMoney, TextOf("Dialog(Clone)/Info"));
        Assert.Equal(1, g.GetNowCar().nowLevel);
    }

    [Fact]
    public void PaintPreviewUnlockAndKeep()
    {
        // Picking a locked paint previews it at once as nowpaint and asks for 100 coins; Yes pays
        // 100, 5000 to 4900, removes the lock, and the choice outlasts leaving the tab.
        Garage g = OpenGarage();
        GDECarData car = g.GetNowCar();
        Do("click PaintTab");
        Assert.True(Shown("PaintBanner"));
        Assert.Equal("car1_Paint1", Centre(g.paintScroller)._data.Key);
        Assert.Equal(car.paint_list[1].paintcolor, Get<Image>("PaintScroller/Cell_1_1/View").color);
        Do("click PaintScroller/Cell_1_1", "wait 0.3");
        Assert.Equal("car1_Paint2", car.nowpaint.Key);
        Assert.Equal("Do you wanna unlock this paint?", TextOf("WatchAdDialog(Clone)/Info"));
        Assert.Equal("100", TextOf("WatchAdDialog(Clone)/Coin"));
        Do("click Yes");
        Assert.True(car.paint_list[1].isunlock);
        Assert.Equal(4900, User.money);
        Assert.False(Shown("PaintScroller/Cell_1_1/Lock"));
        Do("click BuyCarTab");
        Assert.Equal("car1_Paint2", car.nowpaint.Key);
    }

    [Fact]
    public void LockedPaint_NeedsAnAdOrCashAndRevertsWhenLeft()
    {
        Garage g = OpenGarage();
        // With no ad and 50 coins left, 5000 less 4950, both unlock paths fail; No returns to the
        // still open paint dialog, and closing it and leaving the tab sets nowpaint back to
        // Paint1.
        Do("click PaintTab", "click PaintScroller/Cell_1_1", "wait 0.3", "click Watch");
        Assert.Equal(InfoWindowsCtrl.notAdCheckinternet, TextOf("DialogNoAd(Clone)/Info"));
        Do("click Ok");
        Main.PayMoeny(4950, false);
        Do("click WatchAdDialog(Clone)/Yes");
        Assert.Equal(InfoWindowsCtrl.notenoughMoney, TextOf("Dialog(Clone)/Info"));
        Do("click Dialog(Clone)/No");
        Assert.True(Shown("WatchAdDialog(Clone)"));
        Do("click WatchAdDialog(Clone)/Close", "click BuyCarTab");
        Assert.Equal("car1_Paint1", g.GetNowCar().nowpaint.Key);
        Assert.False(g.GetNowCar().paint_list[1].isunlock);
        Assert.Equal(50, User.money);
    }

    [Fact]
    public void WheelPreviewUnlockByAdAndKeep()
    {
        Garage g = OpenGarage();
        GDECarData car = g.GetNowCar();
        Do("click WheelTab");
        Assert.Equal("car1_Wheel1", Centre(g.wheelScroller)._data.Key);
        // Wheels preview the same way; a ready video unlocks this one for no coins, closes the
        // dialog, and Wheel2 stays after the tab is left.
        Do("click WheelScroller/Cell_1_1", "wait 0.3");
        Assert.Equal("car1_Wheel2", car.nowwheel.Key);
        Assert.Contains("[sound] WheelUpdate", Log);
        Assert.Equal("Do you wanna unlock this tyre?", TextOf("WatchAdDialog(Clone)/Info"));
        ZallalinSDK.Instance().rewardedVideoReady = true;
        Do("click Watch");
        Assert.True(car.wheel_list[1].isunlock);
        Assert.Equal(5000, User.money);
        Assert.False(Shown("WatchAdDialog(Clone)"));
        Do("click BuyCarTab");
        Assert.Equal("car1_Wheel2", car.nowwheel.Key);
    }

    // A just-unlocked wheel is what a later locked preview falls back to.
    [Fact]
    public void UnlockedWheel_IsKeptWhenALockedPreviewIsLeft()
    {
        Garage g = OpenGarage();
        ZallalinSDK.Instance().rewardedVideoReady = true;
        Do("click WheelTab", "click WheelScroller/Cell_1_1", "wait 0.3", "click Watch");
        // Wheel3 is previewed while locked, so leaving the tab falls back to the last unlocked
        // wheel, Wheel2, not Wheel1.
        Do("click WheelScroller/Cell_2_2", "wait 0.3");
        Assert.Equal("car1_Wheel3", g.GetNowCar().nowwheel.Key);
        Do("click BuyCarTab");
        Assert.Equal("car1_Wheel2", g.GetNowCar().nowwheel.Key);
    }

    [Fact]
    public void TabsShowTheirBannerAndChosenState()
    {
        OpenGarage();
        (string tab, string banner)[] tabs = { ("PaintTab", "PaintBanner"), ("WheelTab", "WheelBanner"), ("UpgradeTab", "UpgardeBanner"), ("BuyCarTab", "BuyCarBanner") };
        // After each tab click that tab alone shows Chosen and its banner, while every other tab
        // shows Unchosen.
        foreach ((string tab, string banner) in tabs)
        {
            Do("click " + tab, "wait 0.3");
            foreach ((string other, string otherBanner) in tabs)
            {
                Assert.Equal(other == tab, Shown(other + "/Chosen"));
                Assert.Equal(other != tab, Shown(other + "/Unchosen"));
                Assert.Equal(other == tab, Shown(otherBanner));
            }
        }
    }

    [Fact]
    public void PlayKeepsTheCarAndStartsALevelFromTheList()
    {
        OpenGarage();
        // Unlocking the next level first makes level 2 playable from the list.
        M.SetNextLevelUnlock();
        Do("click Cell_6_6", "wait 0.3", "click BuyCar", "click Play");
        Assert.Equal("car2", User.nowcar);
        Assert.True(Shown("LevelAndScenePanel"));
        Assert.Equal("Scene 1", TextOf("MapName"));
        Assert.False(Get<Image>("MapLock").enabled);
        // The list holds 40 icons; Level_1 is level 2, open with one star, while Level_2 is locked
        // with no number or stars and clicking it keeps the list open, whereas Level_1 loads
        // ingame at level 2.
        Do("click SelectLevel", "wait 0.1");
        Assert.Equal("SceneSelect", Application.loadedLevelName);
        Assert.Equal(40, Get<LevelSelect>("LevelSelect").levelIcons.Count);
        Assert.Equal("1", TextOf("Level_0/Number"));
        Assert.Equal("2", TextOf("Level_1/Number"));
        Assert.True(Shown("Level_1/Stars/Star1"));
        Assert.False(Shown("Level_1/Stars/Star2") || Shown("Level_1/Lock"));
        Assert.True(Shown("Level_2/Lock"));
        Assert.False(Shown("Level_2/Number") || Shown("Level_2/Stars"));
        Do("click Level_2");
        Assert.Equal("SceneSelect", Application.loadedLevelName);
        Do("click Level_1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(2, M.nowlevel);
    }

    [Fact]
    public void LevelList_ShowsTheModesLevelsAndBackGoesToGarage()
    {
        Load("Cover");
        User.isAtvMode = true;
        // In ATV mode all 40 entries are AtvModeLevel keys and the last icon has level 40; Back
        // returns to the garage showing the AtvMode part.
        Load("SceneSelect");
        LevelSelect select = Get<LevelSelect>("LevelSelect");
        Assert.Equal(40, select.levelDatas.Count);
        Assert.All(select.levelDatas, d => Assert.StartsWith("AtvModeLevel", d.Key));
        Assert.Equal(40, select.levelIcons[39].level);
        Do("click Back");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.True(Shown("AtvMode"));
    }

    [Fact]
    public void FirstGarageVisitOfTheDayShowsBonusAndTip()
    {
        OpenGarage();
        // The first opening shows the first-purchase button, a garage tip and the daily bonus
        // after 1.8 seconds; after Restart neither bonus nor tip comes back, and ClaimGift fills
        // five items.
        Do("wait 1.8");
        Assert.True(Shown("TopBar/FirstPurchase"));
        Assert.True(Shown("Garege_Tip1(Clone)"));
        Assert.True(Shown("DailyBonus"));
        Do("click DailyBonus/Close");
        Assert.False(Shown("DailyBonus"));

        Restart();
        OpenGarage();
        Do("wait 2.1");
        Assert.False(Shown("DailyBonus") || Shown("Garege_Tip1(Clone)"));
        Pick(1);
        Do("click ClaimGift");
        Assert.Equal(5, Find("FirstPurchase/Items").transform.childCount);
    }

    [Fact]
    public void FirstPurchaseOffer_ClosesOnlyOnAPaidPurchase()
    {
        OpenGarage();
        // An unpaid Buy changes nothing, so after Restart the offer button still shows; once
        // BuySucceeded runs on the first item, offer and ClaimGift hide, cars 0 and 1 unlock, and
        // after another Restart the offer and gift marks stay gone.
        Do("click TopBar/FirstPurchase", "click Buy");
        Assert.Contains("com.game.sceneunlock4: not paid", Log);
        Restart();
        Garage g = OpenGarage();
        Do("wait 0.3");
        Assert.True(FirstPurchaseSingleton.instance.CheckButtonState());
        Assert.True(Shown("TopBar/FirstPurchase"));
        Pick(1);
        Assert.True(Shown("ClaimGift"));
        Do("click ClaimGift");
        Find("FirstPurchase/Items").GetComponentInChildren<FirstPurchaseItem>().BuySucceeded(); // paid, test only
        Do("wait 0.3");
        Assert.False(FirstPurchaseSingleton.instance.CheckButtonState());
        Assert.False(Shown("TopBar/FirstPurchase") || Shown("ClaimGift"));
        Assert.True(g.cars[0].isunlock && g.cars[1].isunlock);

        Restart();
        OpenGarage();
        Do("wait 1.8");
        Assert.False(Shown("TopBar/FirstPurchase") || Shown("Garege_Tip1(Clone)"));
        Pick(0);
        Assert.False(Shown("Cell_0_0/Gift") || Shown("Cell_1_1/Gift"));
    }

    [Fact]
    public void FirstPurchaseWindowSortsPagesAndRewardsByType()
    {
        Garage g = OpenGarage();
        Do("click TopBar/FirstPurchase");
        FirstPurchaseFill fill = Get<FirstPurchaseFill>("FirstPurchase/Pages");
        // Items are ordered cars, scenes, then the cash pack, four to a page; Right shows the
        // fifth alone and is disabled on that last page.
        Assert.Equal(new[] { "carUnlock9", "carUnlock12", "sceneUnlock3", "sceneUnlock4", "cashPackUnlock5" }, fill.items.Select(i => i.Key));
        Assert.Equal(new[] { "Bus 9", "Bus 12", "Scene 3", "Scene 4", "cashPackUnlock5" }, fill.itemButtons.Select(b => b.nameText.text));
        Assert.Equal(new[] { true, true, true, true, false }, fill.itemButtons.Select(b => b.gameObject.activeInHierarchy));
        Do("click Right");
        Assert.Equal(new[] { false, false, false, false, true }, fill.itemButtons.Select(b => b.gameObject.activeInHierarchy));
        Assert.False(Get<Button>("FirstPurchase/Right").interactable);
        Assert.True(Get<Button>("FirstPurchase/Left").interactable);
        Do("click Buy");
        Assert.Contains("com.game.cashpack5: not paid", Log);
        Assert.Equal(5000, User.money);

        // the store's paid answers, test only
        fill.itemButtons[4].BuySucceeded();
        // The cash pack adds 20000, 5000 to 25000; carUnlock9 unlocks cars[8] plus cars[0] and
        // cars[1] but not cars[2], and sceneUnlock3 opens scene3 only.
        Assert.Equal(25000, User.money);
        fill.itemButtons[0].BuySucceeded();
        Assert.True(g.cars[8].isunlock && g.cars[0].isunlock && g.cars[1].isunlock);
        Assert.False(g.cars[2].isunlock);
        fill.itemButtons[2].BuySucceeded();
        Assert.True(Data<GDESceneDataData>("scene3").isunlock);
        Assert.False(Data<GDESceneDataData>("scene4").isunlock);
        Do("click Left");
        Assert.Equal(0, fill.pageSelect.nowPage);
        Assert.False(Get<Button>("FirstPurchase/Left").interactable);
        // With useOutLetsOrder the rebuilt list holds a different set of three items and logs the
        // outlets menu for analytics.
        fill.useOutLetsOrder = true;
        fill.CreateItems();
        Assert.Equal(new[] { "cashPackUnlock1", "cashPackUnlock2", "carUnlock10" }, fill.items.Select(i => i.Key));
        Assert.Contains("[analytics] item show menu: outlets", Log);
    }

    [Fact]
    public void StuntAndShopWindowsOpenAndCloseOnTheStack()
    {
        OpenGarage();
        Do("click Stunts");
        Assert.True(Shown("StuntPanel"));
        // nowStackSize counts open widgets: 1 for the stunt panel, 2 with the shop on top, back to
        // 1 after the shop's Close; Pop on the stunt panel gives 0 after one Step.
        Assert.Equal(1, WidgetManager.Instance.nowStackSize);
        GameWindowInterface.OpenWindow(GameWindow.Shop, false);
        Assert.Equal(2, WidgetManager.Instance.nowStackSize);
        Assert.Same(Find("ShopPanle").GetComponent<Widget>(), WidgetManager.Instance.GetWidget(WidgetName.ShopPanle));
        Do("click ShopPanle/Close");
        Assert.False(Shown("ShopPanle"));
        Assert.Equal(1, WidgetManager.Instance.nowStackSize);
        WidgetManager.Instance.Pop(WidgetName.StuntPanel, true);
        UnityHost.Step();
        Assert.False(Shown("StuntPanel"));
        Assert.Equal(0, WidgetManager.Instance.nowStackSize);
    }

    [Fact]
    public void OlderItemListBuildsButtonsAndUnlocksItems()
    {
        Load("Cover");
        // The list is built by hand: one template item wired to OnClick, with rows spaced by
        // offectDistance.
        ItemListCtrl list = Ui.Node<ItemListCtrl>("PaintList", Find("Canvas").transform);
        list.plane = Ui.Node<Image>("Plane", list.transform).rectTransform;
        ItemBuyButton item = Ui.Node<ItemBuyButton>("Item", list.transform);
        item.type = ItemBuyButton.ItemType.paint;
        item.paintColor = Ui.Node<Image>("Colour", item.transform);
        item.carlock = Ui.Node<Image>("Lock", item.transform);
        item.needmoney = Ui.Label("Price", item.transform);
        Ui.Wire(item.gameObject.AddComponent<Button>().onClick, item, "OnClick");
        list.copyobj = item.gameObject;
        list.offectDistance = new Vector2(0, -100);
        list.isScroll = true;
        UnityHost.Step();
        var paints = Data<GDECarData>("car1").paint_list;
        // CreatList makes five rows from car1's paints and hides the template; with a step of (0,
        // -100), row 3 sits at (0, -300), and a second call still gives five rows.
        list.CreatList(paints);
        Assert.Equal(5, list.itemlist.Count);
        Assert.False(item.gameObject.activeSelf);
        Assert.False(Shown("ItemListInfo_[0]/Lock"));
        Assert.True(Shown("ItemListInfo_[1]/Lock"));
        Assert.Equal("100", TextOf("ItemListInfo_[1]/Price"));
        Assert.Equal(new Vector2(0, -300), Find("ItemListInfo_[3]").GetComponent<RectTransform>().anchoredPosition);

        Do("click ItemListInfo_[1]");
        Assert.Equal("Do you wanna unlock this paint?", TextOf("WatchAdDialog(Clone)/Info"));
        Do("click Yes");
        Assert.True(paints[1].isunlock);
        Assert.Equal(4900, User.money);
        Assert.False(Shown("ItemListInfo_[1]/Lock"));
        paints[2].isunlock = true;
        list.CreatList(paints);
        Assert.Equal(5, list.itemlist.Count);
        Assert.False(Shown("ItemListInfo_[2]/Lock"));

        ZallalinSDK.Instance().rewardedVideoReady = true;
        // Paint 4 unlocks through a ready video; with no money, the first Yes on paint 5 leads to
        // the not-enough dialog and the second opens the shop, leaving the paint locked.
        Do("click ItemListInfo_[3]", "click Watch");
        Assert.True(paints[3].isunlock);
        Main.PayMoeny(User.money, false);
        Do("click ItemListInfo_[4]", "click Yes", "click Yes");
        Assert.True(Shown("ShopPanle"));
        Assert.False(paints[4].isunlock);
    }

    [Fact]
    public void MapAndLevelIconsShowTheirLock()
    {
        OpenGarage();
        // A locked scene shows its lock, a grey tint of 0.5 and its own icon; on the level list
        // level 1 uses the open sprite and level 2 the locked one.
        M.nowScene = "scene2";
        Do("click Play");
        Assert.Equal("Scene 2", TextOf("MapName"));
        Assert.True(Get<Image>("MapLock").enabled);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), Get<Image>("MapView").color);
        Assert.Same(Art("Icon/scene2"), Get<Image>("MapView").sprite);
        Load("SceneSelect");
        Assert.Same(Art("UI/LevelOpen"), Get<Image>("Level_0").sprite);
        Assert.Same(Art("UI/LevelLocked"), Get<Image>("Level_1").sprite);
        Assert.True(Get<LevelIcon>("Level_1").islock);
        Assert.False(Get<LevelIcon>("Level_0").islock);
    }
}
