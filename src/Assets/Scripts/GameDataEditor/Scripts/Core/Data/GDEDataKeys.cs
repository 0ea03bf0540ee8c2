/*
 * Named choices for item game mode, item type and unlock method; each enum numbers its members
 * from 0 in declaration order.
 */
namespace GameDataEditor
{
	public enum GDEItemGameModeDataKeys
	{
		Normal,
		AtvMode,
		NormalAndAtvMode
	}

	public enum GDEItemTypeDataKeys
	{
		Vehicle,
		Wheel,
		Board,
		Paint,
		Scene,
		CashPack,
		GameMode,
		Stunt
	}

	public enum GDEUnlockTypeDataKeys
	{
		Coin,
		Dollar,
		WatchAd,
		CoinAndDollar,
		CoinAndWatchAd,
		WatchAdAndDollar,
		Gift,
		Tip
	}
}
