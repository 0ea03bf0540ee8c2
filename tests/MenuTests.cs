/*
 * Drives the title, loading, help, level-select and settings screens through scripted clicks, key
 * presses and waits, checking scene names, visible objects, logged messages and saved user state.
 * Restart followed by Load reopens the game to check what persists: first-open behaviour, the ATV
 * unlock and the chosen control. The last tests work the paging component and EventTriggerCallback
 * directly, registering listeners and calling methods to check clamping, looping, event counts and
 * which listener types fire.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    /// <summary>
    /// Counts scene roots with exactly this name; used to check that a second Escape does not stack
    /// dialogs.
    /// </summary>
    static int Roots(string name) => UnityHost.SceneRoots().Count(g => g.name == name);

    [Fact]
    public void EscapeOpensTheExitDialog()
    {
        Load("Cover");
        // Two Escape presses must still leave a single ExitGame dialog.
        Do("key Escape", "key Escape");
        Assert.Equal(1, Roots("ExitGame"));
        Do("click No");
        Assert.False(Shown("ExitGame"));
        // MoreGames only logs its message and closes the dialog.
        Do("key Escape", "click MoreGames");
        Assert.Contains("[more games] would show", Log);
        Assert.False(Shown("ExitGame"));
        Do("key Escape", "click Yes");
        Assert.True(UnityHost.quitRequested);
    }

    [Fact]
    public void Escape_DoesNothingWhileLoadingOrInGame()
    {
        Load("Cover");
        // Escape is ignored both on the loading screen and in the level.
        Do("click Play", "key Escape");
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.False(Shown("ExitGame"));
        Do("wait 1.1", "key Escape");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.False(Shown("ExitGame"));
    }

    [Fact]
    public void TitleScreenSettingsSocialAndFirstPlay()
    {
        Load("Cover");
        Assert.True(Shown("CoverMenu"));
        Assert.True(Shown("Social"));
        Do("click Settings");
        Assert.True(Shown("Music"));
        // Closing the settings takes about 0.3 s to hide them.
        Do("click CloseSetting", "wait 0.3");
        Assert.False(Shown("Music"));
        Do("click Settings");
        Assert.True(Shown("Music"));
        // SocialButton toggles the social panel closed and open.
        Do("click SocialButton", "wait 0.3");
        Assert.False(Shown("Social"));
        Do("click SocialButton");
        Assert.True(Shown("Social"));
        Do("click Play");
        Assert.Equal("Loading", Application.loadedLevelName);
        Do("wait 1.1");
        Assert.Equal("ingame", Application.loadedLevelName);
        // The very first Play goes straight into Level1.
        Assert.Equal("Level1", M.GetNowLevelData().Key);
    }

    [Fact]
    public void Cover_LaterPlayGoesToGarageAndSocialOnlyOnFirstOpen()
    {
        Load("Cover");
        Do("click Play", "wait 1.1");
        // After one play and a restart, the social panel stays closed on the title, and Play now
        // leads to the garage in normal mode.
        Restart();
        Load("Cover");
        Assert.False(Shown("Social"));
        Do("click Play", "wait 1.1");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.True(Shown("NormalMode"));
    }

    [Fact]
    public void AtvModeUnlocksByCoinsAndEntersIt()
    {
        Load("Cover");
        Assert.True(Shown("AtvLocked"));
        Assert.False(Shown("AtvUnlocked"));
        Assert.False(Shown("ATVUnlockPanel"));
        // The ATV panel offers only the coin and dollar parts, at a price of 2000 coins.
        Do("click AtvPlay");
        Assert.True(Shown("CoinPart") && Shown("DollarPart"));
        Assert.False(Shown("WatchAdPart") || Shown("GiftPart") || Shown("TipPart"));
        Assert.Equal("2000", TextOf("CoinPrice"));
        Do("click UnlockByCoins");
        Assert.True(User.isAtvModeUnlock && User.isAtvMode);
        // Buying with coins leaves 3000, so the balance here started at 5000.
        Assert.Equal(3000, User.money);
        Do("wait 1.1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal("AtvModeLevel1", M.GetNowLevelData().Key);

        // After a restart the unlock persists, and Play skips the panel and opens the garage in
        // ATV mode.
        Restart();
        Load("Cover");
        Assert.True(Shown("AtvUnlocked"));
        Assert.False(Shown("AtvLocked"));
        Do("click AtvPlay");
        Assert.False(Shown("ATVUnlockPanel"));
        Do("wait 1.1");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.True(Shown("AtvMode"));
        Assert.False(Shown("NormalMode"));
    }

    [Fact]
    public void AtvUnlock_NeedsEnoughCoinsOrAPaidPurchase()
    {
        Load("Cover");
        // Spending 4000 first leaves 1000, below the 2000 price; the dollar purchase only logs
        // that it was not paid.
        Main.PayMoeny(4000, false);
        Do("click AtvPlay", "click UnlockByDollars");
        Assert.Contains("com.game.atvmodeunlock: not paid", Log);
        Do("click UnlockByCoins");
        Assert.Equal(InfoWindowsCtrl.notenoughMoney, TextOf("Dialog(Clone)/Info"));
        // Yes on the not-enough-money dialog opens the shop without unlocking, spending or
        // changing the scene.
        Do("click Yes");
        Assert.True(Shown("ShopPanle"));
        Assert.False(User.isAtvModeUnlock);
        Assert.Equal(1000, User.money);
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void HelpShowsAndLeadsOn()
    {
        Load("Cover");
        Do("click Help");
        Assert.Equal("Help", Application.loadedLevelName);
        Assert.True(Shown("HowTo"));
        Do("click Back");
        Assert.Equal("Cover", Application.loadedLevelName);
        // Play from Help leads to level select, not into a level.
        Do("click Help", "click Play");
        Assert.Equal("SceneSelect", Application.loadedLevelName);
    }

    [Fact]
    public void SettingWidgetsSwapSpritesAndKeepTheControl()
    {
        Load("Cover");
        Do("click Settings");
        // Each half of the music toggle swaps between lit and dim sprites when the toggle flips.
        Assert.Same(Art("UI/OnLit"), Get<Image>("Music/On").sprite);
        Assert.Same(Art("UI/OffDim"), Get<Image>("Music/Off").sprite);
        Do("click Music");
        Assert.False(Get<Toggle>("Music").isOn);
        Assert.Same(Art("UI/OnDim"), Get<Image>("Music/On").sprite);
        Assert.Same(Art("UI/OffLit"), Get<Image>("Music/Off").sprite);
        Assert.True(Shown("Chosen1"));
        // Choosing Control3 moves the chosen marker from 1 to 3, and the choice survives a
        // restart.
        Do("click Control3");
        Assert.True(Shown("Chosen3"));
        Assert.False(Shown("Chosen1"));
        Restart();
        Load("Cover");
        Do("click Settings");
        Assert.True(Shown("Chosen3"));
        Assert.False(Shown("Chosen1"));
    }

    [Fact]
    public void InfoDialogAsksTellsAndMatchesKeywords()
    {
        Load("Cover");
        GameObject panel = Find("AtvUnlock");
        // With the GoShop keyword the dialog shows the cash icon with Yes and No; No closes it
        // without opening the shop.
        InfoWindowsCtrl.AddInfo(panel, InfoWindowsCtrl.notenoughMoney, "GoShop");
        Assert.True(Shown("Dialog(Clone)/CashIcon") && Shown("Dialog(Clone)/Yes") && Shown("Dialog(Clone)/No"));
        Assert.False(Shown("Dialog(Clone)/Ok"));
        Do("click No");
        Assert.False(Shown("Dialog(Clone)") || Shown("ShopPanle"));

        // Two info-only dialogs in a row leave a single child in FWindow, showing the latest text
        // with only Ok.
        InfoWindowsCtrl.AddInfo(panel, "Saved", "", true);
        InfoWindowsCtrl.AddInfo(panel, "Saved again", "", true);
        UnityHost.Step();
        Assert.Equal(1, Find("FWindow").transform.childCount);
        Assert.Equal("Saved again", TextOf("Dialog(Clone)/Info"));
        Assert.False(Shown("Dialog(Clone)/CashIcon") || Shown("Dialog(Clone)/Yes"));
        Do("click Ok");
        Assert.False(Shown("Dialog(Clone)"));

        // With GoShop passed as the last argument instead, No opens the shop.
        InfoWindowsCtrl.AddInfo(panel, "Buy some?", "", false, "GoShop");
        Do("click No");
        Assert.True(Shown("ShopPanle"));

        // The no-ad dialog shows the fixed check-internet text with only Ok.
        InfoWindowsCtrl.AddNoAdInfo();
        UnityHost.Step();
        Assert.Equal(InfoWindowsCtrl.notAdCheckinternet, TextOf("DialogNoAd(Clone)/Info"));
        Assert.True(Shown("DialogNoAd(Clone)/Ok"));
        Assert.False(Shown("DialogNoAd(Clone)/Yes"));
        Do("click Ok");
        Assert.False(Shown("DialogNoAd(Clone)"));
    }

    [Fact]
    public void LevelListShowsOnePageWithItsDot()
    {
        Load("SceneSelect");
        // After the start wait, page 0 shows up to Level_9 and page 1 shows Level_10 to Level_19,
        // ten levels per page.
        Do("wait 0.2");
        Assert.True(Shown("Level_9"));
        Assert.False(Shown("Level_10"));
        Do("click NextPage");
        Assert.Equal(1, Get<SelectType1>("Pages").nowPage);
        Assert.True(Shown("Level_10") && Shown("Level_19"));
        Assert.False(Shown("Level_9") || Shown("Level_20"));
        // There are four dots, the current page's dot using a different sprite; recreating them
        // still leaves four live dots.
        List<Image> dots = Get<PagePoint1>("PagePoints").points;
        Assert.Equal(4, dots.Count);
        Assert.NotSame(dots[0].sprite, dots[1].sprite);
        Assert.Same(dots[0].sprite, dots[2].sprite);
        Get<PagePoint1>("PagePoints").Creat();
        UnityHost.Step();
        Assert.Equal(4, dots.Count);
        Assert.All(dots, dot => Assert.True(dot != null));
    }

    [Fact]
    public void Paging_ClampsLoopsAndReportsChanges()
    {
        Load("SceneSelect");
        SelectType1 pages = Get<SelectType1>("Pages");
        int changes = 0, direction = 0;
        pages.pageChangeEvent.AddListener(() => changes++);
        pages.pageEndDragEvnet.AddListener(d => direction = d);
        // At page 0, PrevPage is clamped and raises no change event.
        Do("click PrevPage");
        Assert.Equal(0, pages.nowPage);
        Assert.Equal(0, changes);
        Assert.False(pages.IsPrePageActionAble);
        // Four NextPage clicks stop at the last page, 3, with three changes.
        Do("click NextPage", "click NextPage", "click NextPage", "click NextPage");
        Assert.Equal(3, pages.nowPage);
        Assert.Equal(3, changes);
        Assert.Equal(1, pages.lastChangeDirection);
        Assert.False(pages.IsNextPageActionAble);

        // With loop on, next from 3 wraps to 0 and prev from 0 wraps to 3; the end-drag event then
        // reports the last direction, -1.
        pages.loop = true;
        Assert.True(pages.IsNextPageActionAble);
        Do("click NextPage");
        Assert.Equal(0, pages.nowPage);
        Assert.Equal(1, pages.lastChangeDirection);
        Do("click PrevPage");
        Assert.Equal(3, pages.nowPage);
        pages.TriggerPageEndDragEvent();
        Assert.Equal(-1, direction);

        pages.loop = false;
        // 25 items at 10 per page round up to 3 pages, pulling page 3 back to 2; zero items still
        // give one page.
        pages.SetMaxPage(25, 10);
        Assert.Equal(3, pages.maxPage);
        Assert.Equal(2, pages.nowPage);
        pages.SetMaxPage(0);
        Assert.Equal(1, pages.maxPage);
        Assert.Equal(0, pages.nowPage);
        // Element 25 falls on page 2, 25 divided by 10 rounded down.
        Assert.Equal(2, pages.GetElementPageIndex(25));
    }

    [Fact]
    public void EventTriggerCallbackCallsTheListenersOfTheType()
    {
        EventTriggerCallback trigger = new GameObject("Hotspot").AddComponent<EventTriggerCallback>();
        List<string> calls = new List<string>();
        // One listener per event type; calls with no listener (pointer down, deselect) add
        // nothing, so the calls arrive in the order made.
        trigger.AddPointerEventListener(EventTriggerType.PointerClick, e => calls.Add("click"));
        trigger.AddPointerEventListener(EventTriggerType.EndDrag, e => calls.Add("end drag"));
        trigger.AddBaseEventListener(EventTriggerType.Select, e => calls.Add("select"));
        trigger.AddAxisEventListener(EventTriggerType.Move, e => calls.Add("move"));
        PointerEventData pointer = new PointerEventData(null);
        trigger.OnPointerClick(pointer);
        trigger.OnPointerDown(pointer);
        trigger.OnEndDrag(pointer);
        trigger.OnSelect(pointer);
        trigger.OnDeselect(pointer);
        trigger.OnMove(new AxisEventData(null));
        Assert.Equal(new[] { "click", "end drag", "select", "move" }, calls);

        // Disabling the component stops every listener from being called.
        trigger.enabled = false;
        trigger.OnPointerClick(pointer);
        trigger.OnSelect(pointer);
        trigger.OnMove(new AxisEventData(null));
        Assert.Equal(4, calls.Count);
    }
}
