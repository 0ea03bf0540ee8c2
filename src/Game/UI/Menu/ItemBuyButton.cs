/*
 * Drives one shop entry for a wheel, paint or board item. LoadData stores the item record and
 * draws the locked or unlocked look, and OnClick either applies an unlocked item or opens an
 * unlock prompt. The prompt receives this GameObject and the strings BuyYes and WatchBuyOk, which
 * match the names of the private methods here, so renaming those methods breaks the link. Both
 * unlock paths set data.isunlock, redraw through SetUnLock and then post a change notification
 * through ChangeData, with this button as the sender. BuyYes spends coins through Main; WatchBuyOk
 * unlocks with no charge.
 */
using UnityEngine;
using UnityEngine.UI;

using GameDataEditor;

public class ItemBuyButton : MonoBehaviour {

    public enum ItemType { wheel, paint, board }
    public ItemType type;

    #region Paint
    public Image paintColor;
    #endregion
    #region car
    public Image button;
    public Image carlock;
    public Text needmoney;
    #endregion
    public int nowLevel;
    public GDEItemData data;
    void Start()
    {
    }
    /// <summary>
    /// Must run before OnClick, because OnClick, SetLock and SetUnLock all read data. Calling it
    /// again with a new record redraws the entry.
    /// </summary>
    public void LoadData(GDEItemData ndata)
    {
        data = ndata;
        if (data.isunlock)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }
    }
    public void OnClick()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Menu_Click01");
        // An unlocked item only broadcasts the selection. A locked item opens the prompt, which
        // shows the coin price as text.
        if (data.isunlock)
        {
            ChangeData();
        }
        else
        {
            if (type == ItemType.paint)
                WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this paint?", data.unLockItem.coin.ToString(), "BuyYes", "WatchBuyOk");
            if (type == ItemType.wheel)
                WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this tyre?", data.unLockItem.coin.ToString(), "BuyYes", "WatchBuyOk");
            if (type == ItemType.board)
                WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this side rail?", data.unLockItem.coin.ToString(), "BuyYes", "WatchBuyOk");
        }
    }
    /// <summary>
    /// Unlock path with no coin check and no payment.
    /// </summary>
    void WatchBuyOk()
    {
        data.isunlock = true;
        SetUnLock();
        ChangeData();

        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");

    }
    void ChangeData()
    {
        if (type == ItemType.paint)
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
        if (type == ItemType.wheel)
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
        if (type == ItemType.board)
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");
    }
    void BuyYes()
    {

        // The price comes from data.unLockItem.coin. PayMoeny also lowers that item's stock
        // through Main.SellUnlockItems. When coins are short, an info window opens with GoShop as
        // its callback name.
        if (Main.CheckEnoughtMoney(data.unLockItem))
        {
            Main.PayMoeny(data.unLockItem);
            data.isunlock = true;
            SetUnLock();
            ChangeData();
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, InfoWindowsCtrl.notenoughMoney, "GoShop");
        }



    }
    void GoShop()
    {
        GameWindowInterface.OpenWindow(GameWindow.Shop, false);
    }
    void SetLock()
    {
        // c is reused for each type, but it is reset to half grey with full alpha before it
        // reaches button. Only the paint branch shows a darkened colour. For example, a paintcolor
        // of (1, 0.4, 0.2, 1) halves to (0.5, 0.2, 0.1, 0.5), and its alpha is then forced back to
        // 1.
        Color c = data.paintcolor * 0.5F;
        if (type == ItemType.paint)
        {
            c.a = 1;
            paintColor.color = c;
        }
        if (type == ItemType.wheel)
        {
            c = Color.white * 0.5F;
            c.a = 1;
            paintColor.sprite = Resources.Load<Sprite>(UnlockTypePanel.GetIconPath(data));

            paintColor.SetNativeSize();
        }
        if (type == ItemType.board)
        {
            c = Color.white * 0.5F;
            c.a = 1;

            paintColor.SetNativeSize();
        }

        c = Color.white * 0.5F;
        c.a = 1;
        if (button)
            button.color = c;
        carlock.gameObject.SetActive(true);
        needmoney.text = "" + data.unLockItem.coin;
    }

    void SetUnLock()
    {
        // The paint colour is set first. Wheel and board then swap in a sprite and reset the tint
        // to white, so only paint entries keep data.paintcolor.
        paintColor.color = data.paintcolor;
        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>(UnlockTypePanel.GetIconPath(data));

            paintColor.SetNativeSize();
            paintColor.color = Color.white;
        }
        if (type == ItemType.board)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/Installed");

            paintColor.SetNativeSize();
            paintColor.color = Color.white;
        }
        if (button)
            button.color = Color.white;
        carlock.gameObject.SetActive(false);
    }

}
