/*
 * Names the pushable windows; each name is also its prefab's file name.
 */
namespace milaTor.Widget
{
    public enum WidgetName
    {
        ShopPanle,
        StuntPanel,
        DailyBonus,
        FirstPurchase
    }
}
