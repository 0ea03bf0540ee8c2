/*
 * Registers a factory with UnityHost for each prefab path, using the same path strings that Load
 * and the scene builders pass to Resources.Load. Each factory builds a small object tree with the
 * Ui helpers and wires every button by method name to the component on the root. Dialogs and
 * widget windows are plain roots, while the Cells entries are list cells that the garage and
 * first-purchase lists load through Load. Register ends by calling Ingame.Register, so the
 * road-map data prefabs are registered in the same pass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using milaTor.Widget;

// The prefabs that the code loads from Resources (and the cells the garage lists are made of).
public static class Prefabs
{
    public static void Register()
    {
        UnityHost.RegisterPrefab("Dialog", () => Dialog("Dialog", ""));
        // DialogNoAd is built the same way as Dialog, except that its info label starts with the
        // InfoWindowsCtrl.notAdCheckinternet text.
        UnityHost.RegisterPrefab("DialogNoAd", () => Dialog("DialogNoAd", InfoWindowsCtrl.notAdCheckinternet));
        UnityHost.RegisterPrefab("WatchAdDialog", WatchAdDialog);
        UnityHost.RegisterPrefab("ExitGame", ExitGame);
        UnityHost.RegisterPrefab("ParkInfo", ParkInfo);
        UnityHost.RegisterPrefab("Garege_Tip1", () => Ui.Label("Garege_Tip1", null, "Tip: claim a gift car with your first purchase!").gameObject);
        UnityHost.RegisterPrefab("Widgets/ShopPanle", () => Window<Widget>("ShopPanle", "Shop: cash packs").gameObject);
        UnityHost.RegisterPrefab("Widgets/StuntPanel", () => Window<GarageStuntManager>("StuntPanel", "Stunts").gameObject);
        UnityHost.RegisterPrefab("Widgets/DailyBonus", () => Window<DailyBonusControl>("DailyBonus", "Daily bonus: come back every day!").gameObject);
        UnityHost.RegisterPrefab("Widgets/FirstPurchase", FirstPurchase);
        UnityHost.RegisterPrefab("Cells/FirstPurchaseItem", FirstPurchaseItem);
        UnityHost.RegisterPrefab("Cells/Car", CarCell);
        UnityHost.RegisterPrefab("Cells/Paint", () => ItemCell("PaintCell", CarItemsView.ItemType.paint));
        UnityHost.RegisterPrefab("Cells/Wheel", () => ItemCell("WheelCell", CarItemsView.ItemType.wheel));
        UnityHost.RegisterPrefab("Skin/Tree", TreeSkin);
        Ingame.Register();
    }

    public static T Load<T>(string path) where T : Component
    {
        // If nothing is found at the path, Resources.Load returns null and GetComponent throws;
        // the component must also sit on the root object.
        return Resources.Load<GameObject>(path).GetComponent<T>();
    }

    static GameObject Dialog(string name, string message)
    {
        InfoWindowsCtrl dialog = Ui.Node<InfoWindowsCtrl>(name, null);
        // The dialog's body is its own root transform.
        dialog.body = dialog.transform;
        dialog.info = Ui.Label("Info", dialog.transform, message);
        dialog.messFunction = string.Empty;
        dialog.noFunction = string.Empty;
        dialog.yes = Ui.Button("Yes", dialog.transform, dialog, "OnYes").gameObject;
        dialog.no = Ui.Button("No", dialog.transform, dialog, "OnNo").gameObject;
        // Ok is wired to OnNo, the same handler as the No button.
        dialog.ok = Ui.Button("Ok", dialog.transform, dialog, "OnNo").gameObject;
        InfoWindowsCtrl.SpecialTypePanel cash = new InfoWindowsCtrl.SpecialTypePanel();
        // The cash panel pairs the keyword "cash" with a "$$$" icon item that sits under the
        // dialog.
        cash.keyWords.Add("cash");
        cash.items.Add(Ui.Label("CashIcon", dialog.transform, "$$$").gameObject);
        dialog.specialInfoTypes.Add(cash);
        return dialog.gameObject;
    }

    static GameObject WatchAdDialog()
    {
        WatchAdToUnlockItem dialog = Ui.Node<WatchAdToUnlockItem>("WatchAdDialog", null);
        dialog.info = Ui.Label("Info", dialog.transform);
        dialog.coin = Ui.Label("Coin", dialog.transform);
        // These buttons are wired but not kept in fields, unlike the yes, no and ok buttons of
        // Dialog.
        Ui.Button("Yes", dialog.transform, dialog, "OnYes");
        Ui.Button("Watch", dialog.transform, dialog, "OnWatch");
        Ui.Button("Close", dialog.transform, dialog, "OnClose");
        return dialog.gameObject;
    }

    static GameObject ExitGame()
    {
        ExitGame exit = Ui.Node<ExitGame>("ExitGame", null);
        Ui.Label("Question", exit.transform, "Do you want to quit?");
        Ui.Button("Yes", exit.transform, exit, "Yes");
        Ui.Button("No", exit.transform, exit, "No");
        Ui.Button("MoreGames", exit.transform, exit, "ShowMoreGame");
        return exit.gameObject;
    }

    static GameObject ParkInfo()
    {
        ParkInfo info = Ui.Node<ParkInfo>("ParkInfo", null);
        Ui.Label("Parking", info.transform, "Parking...");
        info.bar = Ui.Node<Image>("Bar", info.transform);
        return info.gameObject;
    }

    static T Window<T>(string name, string title) where T : Widget
    {
        T window = Ui.Node<T>(name, null);
        Ui.Label("Title", window.transform, title);
        // Close is wired to the window component itself, which is why T is restricted to Widget.
        Ui.Button("Close", window.transform, window, "Close");
        return window;
    }

    static GameObject FirstPurchase()
    {
        Widget window = Window<Widget>("FirstPurchase", "First purchase: special offers");
        FirstPurchaseControl control = window.gameObject.AddComponent<FirstPurchaseControl>();
        SelectType1 pages = Ui.Node<SelectType1>("Pages", window.transform);
        pages.content = Ui.Node("Items", window.transform).transform;
        // The page dots read the same selector that the fill and the control use.
        Scenes.Dots(window.transform, pages);
        FirstPurchaseFill fill = pages.gameObject.AddComponent<FirstPurchaseFill>();
        // This load needs Cells/FirstPurchaseItem to be registered, which Register does.
        fill.itemPrefab = Load<FirstPurchaseItem>("Cells/FirstPurchaseItem");
        fill.itemParent = pages.content;
        fill.pageSelect = pages;
        control.selectType1 = pages;
        control.purchaseFill = fill;
        // A null target means Ui.Button wires nothing here; the two buttons are only handed to the
        // control.
        control.leftButton = Ui.Button("Left", window.transform, null, null);
        control.rightButton = Ui.Button("Right", window.transform, null, null);
        return window.gameObject;
    }

    static GameObject FirstPurchaseItem()
    {
        FirstPurchaseItem item = Ui.Node<FirstPurchaseItem>("Offer", null);
        item.nameText = Ui.Label("Name", item.transform);
        item.coinText = Ui.Label("Coin", item.transform);
        item.icon = Ui.Node<Image>("Icon", item.transform);
        Ui.Button("Buy", item.transform, item, "OnBuy");
        return item.gameObject;
    }

    static GameObject CarCell()
    {
        BuyCarItemView cell = Ui.Node<BuyCarItemView>("CarCell", null);
        cell.view = Ui.Node<Image>("View", cell.transform);
        cell.lockObj = Ui.Label("Lock", cell.transform, "locked").gameObject;
        cell.giftImage = Ui.Label("Gift", cell.transform, "gift").gameObject;
        cell.additionCarFlag = Ui.Label("New", cell.transform, "new").gameObject;
        // The Button sits on the cell's root, so the whole cell is the click area.
        Ui.Wire(cell.gameObject.AddComponent<Button>().onClick, cell, "OnClick");
        return cell.gameObject;
    }

    static GameObject ItemCell(string name, CarItemsView.ItemType type)
    {
        CarItemsView cell = Ui.Node<CarItemsView>(name, null);
        cell.type = type;
        cell.view = Ui.Node<Image>("View", cell.transform);
        cell.lockObj = Ui.Label("Lock", cell.transform, "locked").gameObject;
        Ui.Wire(cell.gameObject.AddComponent<Button>().onClick, cell, "OnClick_Jump");
        return cell.gameObject;
    }

    // One look of the scenery per scene skin (GDESceneDataData.itemSkin).
    static GameObject TreeSkin()
    {
        ItemSkin skin = Ui.Node<ItemSkin>("Tree", null);
        string[] looks = { "PineTree", "PalmTree", "SnowTree" };
        skin.skinList = new ItemSkinMember[looks.Length];
        for (int i = 0; i < looks.Length; i++)
        {
            // Each look becomes one root-level node, and skinList keeps them in the order of the
            // looks array.
            skin.skinList[i] = new ItemSkinMember { skinName = looks[i], skinList = new[] { Ui.Node(looks[i], null) } };
        }
        return skin.gameObject;
    }
}
