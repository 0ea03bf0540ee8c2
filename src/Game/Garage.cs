/*
 * Drives the garage screen, where the player browses vehicles, previews paint and wheels, and
 * upgrades and unlocks vehicles. Awake reads every GDECarData record, normalises its surface
 * choices, instantiates one display model per record into busSpace and finds the index of Main's
 * current car. Start wires the scroller drag-end events, the four tab buttons and the notification
 * observers, then opens the buy-car tab. The coin, real-money and ad handlers change the current
 * GDECarData and then call FreashPage, which redraws the price, lock state, upgrade button and
 * stat bars for nowCar.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using ZallalinForAdmob;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class Garage : ZallalinComponent
{
    /// <summary>
    /// Static handle to the most recently awakened Garage, assigned in Awake.
    /// </summary>
    public static Garage single = null;
    /// <summary>
    /// Index into both cars and carShows; Awake fills the two lists in the same order, so one index
    /// names the same vehicle in each.
    /// </summary>
    public int nowCar;
    public bool isAtvMode;
    /// <summary>
    /// New-car flags are cleared on any selection when this is true; otherwise only when the
    /// selected car is already unlocked and clearNewCarFlagInUnlock is true.
    /// </summary>
    public bool clearNewCarFlagInClick = true;
    public bool clearNewCarFlagInUnlock = true;
    public Transform busSpace;
    public List<GDECarData> cars = new List<GDECarData>();
    public List<GameObject> carShows = new List<GameObject>();

    public void Awake()
    {
        single = this;
        isAtvMode = Main.Sington().GetUserData().isAtvMode;

        List<string> keys = GDEDataExtensions.GetKeysList<GDECarData>();
        for (int i = 0; i < keys.Count; i++)
        {
            GDECarData m_car;
            GDEDataExtensions.TryGetCustom<GDECarData>(keys[i], out m_car);
            // Each record is normalised before it is stored, so a locked paint or wheel left as
            // current is swapped for its temp choice.
            CheckCarSurface(m_car);
            cars.Add(m_car);
        }
        for (int i = 0; i < cars.Count; i++)
        {
            GameObject car = Instantiate(Resources.Load("ShowBus/" + cars[i].toshow)) as GameObject;
            // Passing false keeps the prefab's local position, rotation and scale relative to
            // busSpace.
            car.transform.SetParent(busSpace, false);
            carShows.Add(car);
            // If no key matches Main's current car, nowCar keeps the value it already had.
            if (cars[i].Key == Main.Sington().nowcar)
            {
                nowCar = i;
            }
        }

        if(vehicleUnlockTip != null)
        {
            vehicleUnlockTip.text = Main.Sington().GetUserData().isAtvMode ? normalMotoUnlockTip : atvMotoUnlockTip;
        }
    }

    public Transform ccamera;
    public string changeCarSoundEffect = string.Empty;
    /// <summary>
    /// When true, opening the upgrade or buy tab first reverts any locked paint or wheel preview on
    /// the current car.
    /// </summary>
    public bool alwayCheckCarSurfaceFlag = true;

    public PropertyDisplayer[] speedPropertyDisplayer;
    public PropertyDisplayer[] handlerPropertyDisplayer;
    public PropertyDisplayer[] upgradePropertyDisplayer;

    void Start()
    {
        carUnlockPanel.SetUnlockAnalyticsAction(Main.Sington().GetUserData().isAtvMode ? "ATV Vehilce " : "Normal Vehicle");
        UITween.HideTween("CarLock");
        FreashPage();
        BuyCarClick();
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");

        buyCarScroller.DragEndEvent += BuyCarDragEnd;
        paintScroller.DragEndEvent += PaintDragEnd;
        wheelScroller.DragEndEvent += WheelDragEnd;

        paintButton._button.onClick.AddListener(PaintClick);
        wheelButton._button.onClick.AddListener(WheelClick);
        upgredeButton._button.onClick.AddListener(UpgradeClick);
        buyCarButton._button.onClick.AddListener(BuyCarClick);

        for (int i = 0; i < buyCarAdditionButton.Count; i++)
        {
            if (buyCarAdditionButton[i] != null)
            {
                buyCarAdditionButton[i]._button.onClick.AddListener(BuyCarClick);
            }
        }

        // Deferred 0.1 s through DOTween, so the buy-car list jumps to the current car only after
        // Start has finished.
        DOVirtual.DelayedCall(0.1f, () =>
        {
            CarControl.JumpTo(nowCar);
        });

        DOVirtual.DelayedCall(2, () =>
        {
            if (DailyBonusControl.TodayIsFirstEnterGame())
            {
                FindObjectOfType<TopBarW>().OnDailyClick();
            }
        });

        // The tip is shown at most once (counter below 1) and only while the first-purchase button
        // check passes, one second after Start.
        if (PlayerPrefs.GetInt("ShowGarageTip1", 0) < 1 && FirstPurchaseSingleton.instance.CheckButtonState())
        {
            Invoke("ShowGarageTip1", 1);
        }
    }

    [ContextMenu("ShowGarageTip1")]
    public void ShowGarageTip1()
    {
        // With any widget on the stack, nothing spawns and the counter stays unchanged, so the tip
        // can still appear on a later visit.
        if (milaTor.Widget.WidgetManager.Instance.nowStackSize == 0)
        {
            Instantiate(Resources.Load("Garege_Tip1"));

            PlayerPrefs.SetInt("ShowGarageTip1", PlayerPrefs.GetInt("ShowGarageTip1", 0) + 1);
        }
    }

    /// <summary>
    /// Receives the index of the car the buy-car scroller settled on; the paint and wheel views are
    /// then refreshed with true, unlike the false FreashPage uses.
    /// </summary>
    public void BuyCarDragEnd(int i)
    {
        if (!string.IsNullOrEmpty(changeCarSoundEffect))
            MasterAudio.PlaySound(changeCarSoundEffect);
        nowCar = i;

        // && binds tighter than ||, so this reads as clearNewCarFlagInClick ||
        // (clearNewCarFlagInUnlock && the car is unlocked).
        if (clearNewCarFlagInClick ||
            clearNewCarFlagInUnlock && GetNowCar().isunlock)
        {
            GetNowCar().showNewCarFlag = false;
        }
        FreashPage();
        paintItemControl.FreshView(true);
        wheelControl.FreshView(true);
    }

    public void PaintDragEnd(int i)
    {
        // Finds the visible cell, checking active position 3 before position 2, whose item key
        // matches paint_list[i], and applies it through OnClick. This requires at least four
        // active cell views.
        GDEItemData data = cars[nowCar].paint_list[i];

        CarItemsView item = paintScroller.activeCellViews[3] as CarItemsView;
        if (item._data.Key == data.Key)
        {
            item.type = CarItemsView.ItemType.paint;
            item.OnClick();
            FreashPage();
            return;
        }
        item = paintScroller.activeCellViews[2] as CarItemsView;
        if (item._data.Key == data.Key)
        {
            item.type = CarItemsView.ItemType.paint;
            item.OnClick();
            FreashPage();
            return;
        }
        FreashPage();
    }

    /// <summary>
    /// Same lookup as PaintDragEnd, but over wheel_list and the wheel scroller.
    /// </summary>
    public void WheelDragEnd(int i)
    {
        GDEItemData data = cars[nowCar].wheel_list[i];

        CarItemsView item = wheelScroller.activeCellViews[3] as CarItemsView;
        if (item._data.Key == data.Key)
        {
            item.type = CarItemsView.ItemType.wheel;
            item.OnClick();
            FreashPage();
            return;
        }
        item = wheelScroller.activeCellViews[2] as CarItemsView;
        if (item._data.Key == data.Key)
        {
            item.type = CarItemsView.ItemType.wheel;
            item.OnClick();
            FreashPage();
            return;
        }
        FreashPage();
    }

    /// <summary>
    /// Matches by key and falls back to 0 when the current paint isn't in the list, including when
    /// the list is empty.
    /// </summary>
    public int GetNowPaintNumber()
    {
        for (int i = 0; i < cars[nowCar].paint_list.Count; i++)
        {
            if (cars[nowCar].paint_list[i].Key == cars[nowCar].nowpaint.Key)
                return i;
        }
        return 0;
    }

    public int GetNowWheelNumber()
    {
        Debug.Log("cars[nowCar].nowwheel.Key:" + cars[nowCar].nowwheel.Key);
        for (int i = 0; i < cars[nowCar].wheel_list.Count; i++)
        {
            Debug.Log("cars[nowCar].nowwheel.Key:" + cars[nowCar].nowwheel.Key);
            if (cars[nowCar].wheel_list[i].Key == cars[nowCar].nowwheel.Key)
                return i;
        }
        return 0;
    }
    #region Buy
    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this, GetNowCar().unLockItem.purchaseId);
    }

    /// <summary>
    /// Real-money purchase result: a locked current car is unlocked; an unlocked one is raised
    /// straight to the top level 5.
    /// </summary>
    public override void BuySucceeded()
    {
		if (!GetNowCar().isunlock)
		{
			CarUnlockSuccess();
        }
		else
		{
			cars[nowCar].nowLevel = 5;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}
    }

    private void CarUnlockSuccess()
    {
        // Consumes the unlock item through Main before marking the car unlocked and refreshing the
        // page.
        Main.SellUnlockItems(GetNowCar().unLockItem);
        GetNowCar().isunlock = true;
        FreashPage();
        MasterAudio.PlaySound("Buy");
    }
    #endregion
    #region Paint & wheel & Play & panel
    public void Play()
    {
        // Locked previews are reverted before the car key is stored in Main, so the level panel
        // opens with a usable surface.
        CheckCarSurface();
        Main.Sington().nowcar = GetNowCar().Key;
                      
        LevelAndScenePanelControl.instance.Show();
    }
    public void ShowStuntPanel()
    {

        milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.StuntPanel, true, true, false, false);

    }
    public GameObject newStuntUnlockFlag;
    /// <summary>
    /// Pushes the stunt panel only to fetch its GarageStuntManager instance, hands it the flag
    /// object, then pops it again.
    /// </summary>
    private void SetNewStuntUnlockFlag()
    {
        ShowStuntPanel();
        var gsm = milaTor.Widget.WidgetManager.Instance.GetWidget(milaTor.Widget.WidgetName.StuntPanel) as GarageStuntManager;
        gsm.newStuntUnlock = newStuntUnlockFlag;
        milaTor.Widget.WidgetManager.Instance.Pop(milaTor.Widget.WidgetName.StuntPanel, true);
    }

    public void CheckCarSurface()
    {
        CheckCarSurface(GetNowCar());

        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
    }

    /// <summary>
    /// temppaint and tempwheel hold the last unlocked picks recorded by ChangeColor and
    /// ChangeWheel. A locked item can be previewed as current, but this call swaps it back; for
    /// example, trying a locked red after an unlocked blue restores blue.
    /// </summary>
    private static void CheckCarSurface(GDECarData carData)
    {
        if (!carData.nowpaint.isunlock)
        {
            carData.nowpaint = carData.temppaint;
        }

        if (!carData.nowwheel.isunlock)
        {
            carData.nowwheel = carData.tempwheel;
        }
    }

    void ChangeColor(NotificationCenter.Notification note)
    {
        // The sender is a CarItemsView. Unlocked items become the fallback, and any different item
        // becomes current as a preview; sound and the surface refresh fire only on an actual
        // change.
        if (((CarItemsView)note.sender)._data.isunlock)
            GetNowCar().temppaint = ((CarItemsView)note.sender)._data;
        if (GetNowCar().nowpaint != ((CarItemsView)note.sender)._data)
        {
            MasterAudio.PlaySound("Paint");
            GetNowCar().nowpaint = ((CarItemsView)note.sender)._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
    }

    void ChangeWheel(NotificationCenter.Notification note)
    {
        if (((CarItemsView)note.sender)._data.isunlock)
            GetNowCar().tempwheel = ((CarItemsView)note.sender)._data;
        if (GetNowCar().nowwheel != ((CarItemsView)note.sender)._data)
        {
            MasterAudio.PlaySound("WheelUpdate");
            GetNowCar().nowwheel = ((CarItemsView)note.sender)._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
    }

    #endregion

    public GDECarData GetNowCar()
    {
        return cars[nowCar];
    }

    public void OnGiftCarClaim()
    {
        FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
    }

    /// <summary>
    /// Central redraw from nowCar: upgrade price, car list, paint and wheel views, the visible
    /// model, the unlock panel, the lock tween, the upgrade button and the stat bars.
    /// </summary>
    public void FreashPage()
    {
        carCoinUpdatePrice.text = GetNowCar().upgradeItem.coin.ToString();
        CarControl.freshData();

        paintItemControl.FreshView(false);
        wheelControl.FreshView(false);

        for (int i = 0; i < carShows.Count; i++)
        {
            // Only the model whose index equals nowCar stays active.
            UnlockTypePanel.ToggleOjectActive(carShows[i].gameObject, i == nowCar);
        }

        carUnlockPanel.SetUnlockType(GetNowCar().unLockItem, () => { CarUnlockSuccess(); });
		UITween.SetTweenTarget("TipClaimNow");

		// Outside ATV mode, cars whose game mode is AtvMode or NormalAndAtvMode get the Tip unlock
		// type instead of the item's own, replacing the one set just above.
		if (!isAtvMode)
		{
			if (GetNowCar().itemGameMode.Key == GDEItemGameModeDataKeys.AtvMode.ToString() || GetNowCar().itemGameMode.Key == GDEItemGameModeDataKeys.NormalAndAtvMode.ToString())
			{
				carUnlockPanel.SetUnlockType(GDEUnlockTypeDataKeys.Tip.ToString());
			}
		}

        if (cars[nowCar].isunlock)
        {
            // isnowPageLock makes the CarLock tween run only when the lock state changes.
            // ResetCamera is still posted on every refresh of a locked car.
            if (isnowPageLock)
            {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }

        }
        else
        {
            if (!isnowPageLock)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
            NotificationCenter.DefaultCenter.PostNotification(this, "ResetCamera");
        }
        // Level 5 is the cap used throughout, so the upgrade button is hidden once it is reached.
        if (cars[nowCar].nowLevel >= 5)
        {
            UITween.HideTween("UpgradeButton");
        }
        else
        {
            UITween.ShowTween("UpgradeButton");
        }

        // Stat equals base plus level times increment, with the maximum taken at level 5; for
        // example, speed 100 and speedAdd 10 at level 2 gives 120 of 150.
        float nowSpeed = cars[nowCar].speed + cars[nowCar].nowLevel * cars[nowCar].speedAdd;
        float maxSpeed = cars[nowCar].speed + 5 * cars[nowCar].speedAdd;
        float nowHandl = cars[nowCar].handl + cars[nowCar].nowLevel * cars[nowCar].handlAdd;
        float maxHandl = cars[nowCar].handl + 5 * cars[nowCar].handlAdd;

        PropertyDisplayer.Fill(speedPropertyDisplayer, nowSpeed, maxSpeed);
        PropertyDisplayer.Fill(handlerPropertyDisplayer, nowHandl, maxHandl);
        PropertyDisplayer.Fill(upgradePropertyDisplayer, cars[nowCar].nowLevel);
    }

    /// <summary>
    /// Ad-reward upgrade path: raises the level by one without charging coins.
    /// </summary>
    public void onUpgradeSuccess()
    {
        AnalyticsEvent.LogUnlockItemSuccessEvent("vehicle Upgrade", "ByWatch Ad");

        cars[nowCar].nowLevel++;
        FreashPage();
        MasterAudio.PlaySound("upgrade");
    }

    [SerializeField]
    public string atvMotoUnlockTip = "Only when you unlock the ATV in ATV MODE, do you have it here.";
    [SerializeField]
    public string normalMotoUnlockTip = "Only when you unlock the ATV in ATV MODE, do you have it here.";
    public void OnClickUpdate()
    {
        UpgradeYes();
    }

    private void UpgradeYes()
    {
        if (Main.CheckEnoughtMoney(GetNowCar().upgradeItem))
        {
            AnalyticsEvent.LogUnlockItemSuccessEvent("vehicle Upgrade", "ByCoins");

            Main.PayMoeny(GetNowCar().upgradeItem,false);
            cars[nowCar].nowLevel++;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }
        else
        {
            // "GoShop" matches the name of the private GoShop method below.
            InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notenoughMoney, "GoShop");
        }
    }
    #region CarUnlock
    public void BuyCar()
    {
        BuyCarYes();
        AnalyticsEvent.LogUnlockItemClickEvent("Unlock Vehicle", "ByCoins");
    }

    private void BuyCarYes()
    {
        if (Main.CheckEnoughtMoney(cars[nowCar].unLockItem))
        {
            Main.PayMoeny(GetNowCar().unLockItem, true);
            // The car is marked unlocked only after the coins have been paid.
            cars[nowCar].isunlock = true;
            FreashPage();
            AnalyticsEvent.LogItemSuccessEvent("Unlock Vehicle", "ByCoins");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notenoughMoney, "GoShop");

        }

    }

    private void GoShop()
    {
        milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.ShopPanle, true, false, false, false);
    }
    #endregion

    /// <summary>
    /// Tab switch: shows only the paint banner and sets the button states, then scrolls to the
    /// current paint and applies it through PaintDragEnd.
    /// </summary>
    public void PaintClick()
    {
        UITween.ShowTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");
        paintButton.SetChoosed(true);
        wheelButton.SetChoosed(false);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(false);
		ThreeStateButton.SetChoosed(buyCarAdditionButton, false);
        int nowNumber = GetNowPaintNumber();
        paintItemControl.JumpTo(nowNumber);
        paintScroller.RefreshActive();
        PaintDragEnd(nowNumber);
    }

    public void WheelClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.ShowTween("WheelBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");
        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(true);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(false);
		ThreeStateButton.SetChoosed(buyCarAdditionButton, false);
        // Mirrors PaintClick, using the wheel list and WheelDragEnd.
        int nowNumber = GetNowWheelNumber();
        wheelControl.JumpTo(nowNumber);
        wheelScroller.RefreshActive();
        WheelDragEnd(nowNumber);
    }

    public void UpgradeClick()
    {
        if (alwayCheckCarSurfaceFlag)
        {
            CheckCarSurface();
        }
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.ShowTween("UpgardeBanner");
        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(false);
        upgredeButton.SetChoosed(true);
        buyCarButton.SetChoosed(false);
		ThreeStateButton.SetChoosed(buyCarAdditionButton, false);
		WatchAdToUnlockItem.CloseInfo();
    }

    public void BuyCarClick()
    {
        if (alwayCheckCarSurfaceFlag)
        {
            CheckCarSurface();
        }
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.ShowTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");
        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(false);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(true);
		// The extra buy-car buttons are marked chosen only with the buy tab, and cleared by every
		// other tab.
		ThreeStateButton.SetChoosed(buyCarAdditionButton, true);
        FreashPage();
		WatchAdToUnlockItem.CloseInfo();
    }

    public EnhancedScroller buyCarScroller;
    public EnhancedScroller paintScroller;
    public EnhancedScroller wheelScroller;
    public ThreeStateButton paintButton;
    public ThreeStateButton wheelButton;
    public ThreeStateButton upgredeButton;
    public ThreeStateButton buyCarButton;
    public BuyCarControl CarControl;
    public PaintItemControl paintItemControl;
    public WheelItemControl wheelControl;
    
    public UnlockTypePanel carUnlockPanel;

    public List<ThreeStateButton> buyCarAdditionButton = new List<ThreeStateButton>();
    public Text carCoinUpdatePrice;

    public Text vehicleUnlockTip;

    public void firstPurchaseReward()
    {
        // Unlocks the first two records in key order, so at least two cars must be loaded.
        cars[0].isunlock = true;
        cars[1].isunlock = true;
    }

    /// <summary>
    /// Starts false, which matches Start hiding the CarLock tween before the first FreashPage.
    /// </summary>
    bool isnowPageLock;
}
