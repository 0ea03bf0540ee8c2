/*
 * Builds each named scene from code and registers it under the name that Application.LoadLevel
 * uses. RegisterAll registers the prefabs before any scene, and it hands "ingame" to Ingame.Build.
 * Each of the other builders starts a new Canvas root, adds the scene's controller component, and
 * wires buttons to that controller by method name. Every builder except Loading ends with Windows.
 * The helpers OnOff, UnlockParts, Dots, LevelIcon, Tab and Bars build the repeated parts, and
 * Cover and Garage share UnlockParts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

// The scenes the code loads, built as the Unity editor had them: objects, fields and buttons.
public static class Scenes
{
    public static void RegisterAll()
    {
        // Prefabs are registered first because Garage loads cell prefabs through Prefabs.Load
        // while it is being built.
        Prefabs.Register();
        UnityHost.RegisterScene("Cover", Cover);
        UnityHost.RegisterScene("Loading", Loading);
        UnityHost.RegisterScene("Help", Help);
        UnityHost.RegisterScene("SceneSelect", SceneSelect);
        UnityHost.RegisterScene("Garage", Garage);
        UnityHost.RegisterScene("ingame", Ingame.Build);
    }

    public static Transform Canvas()
    {
        // Each call creates a new root object named Canvas.
        return Ui.Node("Canvas", null).transform;
    }

    // Dialogs and windows go here, on top of the rest.
    public static void Windows(Transform canvas)
    {
        // The builders call this after all their other canvas children, so FWindow is the last
        // child of the canvas.
        Ui.Node("FWindow", canvas);
    }

    static void Cover()
    {
        Transform canvas = Canvas();
        Cover cover = Ui.Node<Cover>("Cover", canvas);
        cover.atvFristTimePlayerPrefWord = "AtvFristTime";

        // The menu tween is active by default, while the Setting tween below starts inactive.
        Transform menu = Ui.Tween("CoverMenu", canvas, "Cover").transform;
        Ui.Label("Title", menu, "Car Parking");
        Ui.Button("Play", menu, cover, "OnPlayer");
        Ui.Button("AtvPlay", menu, cover, "OnAtvModePlay");
        cover.atvModeLockFlags.Add(Ui.Label("AtvLocked", menu, "ATV mode: locked").gameObject);
        cover.atvModeUnlockFlags.Add(Ui.Label("AtvUnlocked", menu, "ATV mode: open").gameObject);
        Ui.Button("Settings", menu, cover, "OnSetting");
        Ui.Button("Help", menu, cover, "OnHelp");
        Ui.Button("SocialButton", menu, cover, "ToggleSocial");

        Transform setting = Ui.Tween("Setting", canvas, "Setting", false).transform;
        cover.music = OnOff("Music", setting);
        cover.sound = OnOff("Sound", setting);
        CtrlChoose ctrl = Ui.Node<CtrlChoose>("Controls", setting);
        ctrl.yess = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // For example, i = 0 makes "Control1", wired to Choose1, and a "Chosen1" label stored
            // in yess[0].
            Ui.Button("Control" + (i + 1), ctrl.transform, ctrl, "Choose" + (i + 1));
            ctrl.yess[i] = Ui.Label("Chosen" + (i + 1), ctrl.transform, "chosen").gameObject;
        }
        Ui.Button("CloseSetting", setting, cover, "OnCloseSetting");

        Ui.Label("Social", Ui.Tween("SocialPanel", canvas, "Social").transform, "Follow us!");

        UnlockTypePanel panel = Ui.Node<UnlockTypePanel>("AtvUnlock", canvas);
        panel.unlockItemKey = "atvModeUnlock";
        // Here the parts go under an inactive tween child of the panel, while Garage puts them
        // directly on its panel.
        UnlockParts(panel, Ui.Tween("ATVUnlockPanel", panel.transform, "ATVUnlockPanel", false).transform);
        cover.atvModeUnlockPanel = panel;
        Windows(canvas);
    }

    static Toggle OnOff(string name, Transform parent)
    {
        Toggle toggle = Ui.Node<Toggle>(name, parent);
        // The toggle starts on.
        toggle.isOn = true;
        ONOFF onOff = toggle.gameObject.AddComponent<ONOFF>();
        onOff.on = Ui.Node<Image>("On", toggle.transform);
        // If a sprite path is not found, Resources.Load returns null and that field stays null.
        onOff.onActivateSprite = Resources.Load<Sprite>("UI/OnLit");
        onOff.onNoActivateSprite = Resources.Load<Sprite>("UI/OnDim");
        onOff.off = Ui.Node<Image>("Off", toggle.transform);
        onOff.offActivateSprite = Resources.Load<Sprite>("UI/OffLit");
        onOff.offNoActivateSprite = Resources.Load<Sprite>("UI/OffDim");
        return toggle;
    }

    // The parts of an unlock panel: coin price, dollar price, watch ad, gift and tip.
    public static void UnlockParts(UnlockTypePanel panel, Transform parent)
    {
        // Only the coin and dollar parts get a price label and a button; the gift and tip parts
        // are left empty here, and Garage fills them.
        panel.coinPart = Ui.Node("CoinPart", parent);
        panel.coinPriceText = Ui.Label("CoinPrice", panel.coinPart.transform);
        Ui.Button("UnlockByCoins", panel.coinPart.transform, panel, "OnCoinUnlock");
        panel.dollarPart = Ui.Node("DollarPart", parent);
        panel.dollarPriceText = Ui.Label("DollarPrice", panel.dollarPart.transform);
        Ui.Button("UnlockByDollars", panel.dollarPart.transform, panel, "OnDollarUnlock");
        panel.watchAdPart = Ui.Node("WatchAdPart", parent);
        Ui.Button("UnlockByAd", panel.watchAdPart.transform, panel, "OnWatchAdUnlock");
        panel.giftPart = Ui.Node("GiftPart", parent);
        panel.tipPart = Ui.Node("TipPart", parent);
    }

    static void Loading()
    {
        Transform canvas = Canvas();
        Loading loading = Ui.Node<Loading>("Loading", canvas);
        LoadingAnimate animate = loading.gameObject.AddComponent<LoadingAnimate>();
        animate.loading = loading;
        // The car field holds the RectTransform of a text label placed on the canvas, not under
        // the Loading node.
        animate.car = Ui.Label("Car", canvas, "Loading...").rectTransform;
    }

    static void Help()
    {
        Transform canvas = Canvas();
        HelpCtrl help = Ui.Node<HelpCtrl>("HelpCtrl", canvas);
        Transform panel = Ui.Tween("HelpPanel", canvas, "Help", false).transform;
        Ui.Label("HowTo", panel, "Drive into the parking box and stop inside it.");
        Ui.Button("Play", panel, help, "OnPlay");
        Ui.Button("Back", panel, help, "OnBack");
        Windows(canvas);
    }

    static void SceneSelect()
    {
        Transform canvas = Canvas();
        LevelSelect select = Ui.Node<LevelSelect>("LevelSelect", canvas);
        LevelListMaker maker = Ui.Node<LevelListMaker>("Levels", canvas);
        // The icon built here becomes maker's copyLevel template and sits under the Levels node.
        maker.copyLevel = LevelIcon(maker.transform).gameObject;
        select.maker = maker;

        SelectType1 pages = Ui.Node<SelectType1>("Pages", canvas);
        pages.content = maker.transform;
        // The page size is taken from the maker, while the page count is fixed at 4.
        pages.elementsCountPerPage = maker.GetPageCountPer();
        pages._maxPage = 4;
        select.pageSelect = pages;
        Dots(canvas, pages);
        // These buttons are made with a null target so that Ui.Button wires nothing, and each is
        // then wired straight to PageStep with an argument of -1 or 1.
        UnityHost.Wire(Ui.Button("PrevPage", canvas, null, null).onClick, pages, "PageStep", -1);
        UnityHost.Wire(Ui.Button("NextPage", canvas, null, null).onClick, pages, "PageStep", 1);
        Ui.Button("Back", canvas, select, "Back");
        Windows(canvas);
    }

    // One dot a page; the current page's dot is lit.
    public static void Dots(Transform parent, PageSelect pages)
    {
        PagePoint1 points = Ui.Node<PagePoint1>("PagePoints", parent);
        points.selector = pages;
        points.choosePoint = Resources.Load<Sprite>("UI/DotLit");
        points.noChoosePoint = Resources.Load<Sprite>("UI/Dot");
    }

    static LevelIcon LevelIcon(Transform parent)
    {
        LevelIcon icon = Ui.Node<LevelIcon>("Level", parent);
        icon.gameObject.AddComponent<Image>();
        // The whole icon is the click area for OnClick.
        Ui.Wire(icon.gameObject.AddComponent<Button>().onClick, icon, "OnClick");
        icon.levelText = Ui.Label("Number", icon.transform);
        icon.lockimage = Ui.Node<Image>("Lock", icon.transform);
        icon.lockedImage = Resources.Load<Sprite>("UI/LevelLocked");
        icon.unlockedSprite = Resources.Load<Sprite>("UI/LevelOpen");
        icon.star = Ui.Node<Image>("Stars", icon.transform);
        icon.stars = new Image[3];
        // The three star images are placed under the Stars node.
        for (int i = 0; i < 3; i++)
            icon.stars[i] = Ui.Node<Image>("Star" + (i + 1), icon.star.transform);
        return icon;
    }

    static void Garage()
    {
        Transform canvas = Canvas();
        TopBarW top = Ui.Node<TopBarW>("TopBar", canvas);
        top.moneyText = Ui.Label("Money", top.transform);
        Ui.Button("Daily", top.transform, top, "OnDailyClick");
        // FirstPurchaseCheckButton is added to the same object as the first-purchase button.
        Ui.Button("FirstPurchase", top.transform, top, "OnFirstPuechaseClick").gameObject.AddComponent<FirstPurchaseCheckButton>();

        Garage garage = Ui.Node<Garage>("Garage", canvas);
        garage.busSpace = Ui.Node("BusSpace", garage.transform).transform;
        garage.changeCarSoundEffect = "ChangeCar";
        // This Tree node has no skinList set, unlike the registered Skin/Tree prefab.
        Ui.Node<ItemSkin>("Tree", garage.transform);

        ModeUISetter mode = Ui.Node<ModeUISetter>("ModeTitle", canvas);
        mode.normalModeItems.Add(Ui.Label("NormalMode", mode.transform, "Normal mode").gameObject);
        mode.atvModeItems.Add(Ui.Label("AtvMode", mode.transform, "ATV mode").gameObject);

        garage.buyCarButton = Tab("BuyCarTab", canvas);
        garage.paintButton = Tab("PaintTab", canvas);
        garage.wheelButton = Tab("WheelTab", canvas);
        garage.upgredeButton = Tab("UpgradeTab", canvas);

        BuyCarControl cars = Ui.Node<BuyCarControl>("CarList", canvas);
        cars.scroller = Ui.Node<EnhancedScroller>("CarScroller", cars.transform);
        // The cell prefab is loaded while the scene is being built, so Cells/Car must already be
        // registered.
        cars.cellViewPrefab = Prefabs.Load<EnhancedScrollerCellView>("Cells/Car");
        cars.garage = garage;
        garage.buyCarScroller = cars.scroller;
        garage.CarControl = cars;

        Transform buyCar = Ui.Tween("BuyCarBanner", canvas, "BuyCarBanner").transform;
        Ui.Button("Play", buyCar, garage, "Play");
        Ui.Button("Stunts", buyCar, garage, "ShowStuntPanel");
        Ui.Tween("TipClaimNow", buyCar, "TipClaimNow");
        Transform carLock = Ui.Tween("CarLock", buyCar, "CarLock").transform;
        Ui.Label("Locked", carLock, "This car is locked");
        Ui.Button("BuyCar", carLock, garage, "BuyCar");
        UnlockTypePanel panel = Ui.Node<UnlockTypePanel>("CarUnlockPanel", carLock);
        // These parts go directly on the panel, and then the gift part gets ClaimGift and the tip
        // part gets the Tip label.
        UnlockParts(panel, panel.transform);
        Ui.Button("ClaimGift", panel.giftPart.transform, garage, "OnGiftCarClaim");
        garage.vehicleUnlockTip = Ui.Label("Tip", panel.tipPart.transform);
        garage.carUnlockPanel = panel;

        Transform paint = Ui.Tween("PaintBanner", canvas, "PaintBanner").transform;
        PaintItemControl paints = Ui.Node<PaintItemControl>("PaintList", paint);
        paints.scroller = Ui.Node<EnhancedScroller>("PaintScroller", paints.transform);
        paints.cellViewPrefab = Prefabs.Load<EnhancedScrollerCellView>("Cells/Paint");
        paints.garage = garage;
        garage.paintScroller = paints.scroller;
        garage.paintItemControl = paints;

        Transform wheel = Ui.Tween("WheelBanner", canvas, "WheelBanner").transform;
        WheelItemControl wheels = Ui.Node<WheelItemControl>("WheelList", wheel);
        wheels.scroller = Ui.Node<EnhancedScroller>("WheelScroller", wheels.transform);
        wheels.cellViewPrefab = Prefabs.Load<EnhancedScrollerCellView>("Cells/Wheel");
        wheels.garage = garage;
        garage.wheelScroller = wheels.scroller;
        garage.wheelControl = wheels;

        Transform upgrade = Ui.Tween("UpgardeBanner", canvas, "UpgardeBanner").transform;
        garage.speedPropertyDisplayer = Bars("Speed", upgrade, 1);
        garage.handlerPropertyDisplayer = Bars("Handling", upgrade, 1);
        // Bars makes one bar each for Speed and Handling and five bars for Level.
        garage.upgradePropertyDisplayer = Bars("Level", upgrade, 5);
        Transform upgradeButton = Ui.Tween("UpgradeButton", upgrade, "UpgradeButton").transform;
        // The upgrade tween node gets its own Button, wired to OnClickUpdate.
        Ui.Wire(upgradeButton.gameObject.AddComponent<Button>().onClick, garage, "OnClickUpdate");
        garage.carCoinUpdatePrice = Ui.Label("Price", upgradeButton);

        LevelAndScenePanelControl play = Ui.Node<LevelAndScenePanelControl>("PlayPanelControl", canvas);
        // The level and scene panel starts inactive.
        Transform playPanel = Ui.Tween("LevelAndScenePanel", canvas, "LevelAndScenePanel", false).transform;
        MapViewInfo map = Ui.Node<MapViewInfo>("Map", playPanel);
        map.name = Ui.Label("MapName", map.transform);
        map.view = Ui.Node<Image>("MapView", map.transform);
        map.lockImage = Ui.Node<Image>("MapLock", map.transform);
        play.mapView = map;
        Ui.Button("SelectLevel", playPanel, play, "OnLevelSelect");
        Windows(canvas);
    }

    static ThreeStateButton Tab(string name, Transform parent)
    {
        ThreeStateButton tab = Ui.Node<ThreeStateButton>(name, parent);
        // The Button goes on the tab's root, and a "Chosen" label and an empty "Unchosen" node are
        // added as children.
        tab._button = tab.gameObject.AddComponent<Button>();
        tab.choosedState = Ui.Label("Chosen", tab.transform, "*").gameObject;
        tab.unchoosedState = Ui.Node("Unchosen", tab.transform);
        return tab;
    }

    static PropertyDisplayer[] Bars(string name, Transform parent, int count)
    {
        // The row is a label whose text is the same as its name.
        Transform row = Ui.Label(name, parent, name).transform;
        PropertyDisplayer[] bars = new PropertyDisplayer[count];
        for (int i = 0; i < count; i++)
        {
            bars[i] = Ui.Node<PropertyDisplayer>("Bar" + (i + 1), row);
            // Each bar node gets an Image, which is stored as its bar.
            bars[i].bar = bars[i].gameObject.AddComponent<Image>();
        }
        return bars;
    }
}
