/*
 * Shared enums for the game: event kinds, text and money types, boosters, upgrades, buttons,
 * windows, navigation, achievement kinds and BigItemEnum. TutorialController compares the active
 * window against NavigationButtonType.Main.
 */
namespace CommonEnums
{
	public enum ActionEventType
	{
		UpdateMoney,
		UpdateSkull,
		UpdateGrow,
		OpenNoMoney,
		OpenShop,
		UpdateParam
	}

	public enum ChangeTextType
	{
		coin,
		coinPerSec,
		skull
	}

	public enum MoneyType
	{
		coin,
		skull
	}

	public enum BoosterType
	{
		growDouble,
		discount,
		delivery
	}

	public enum UpgradeType
	{
		soldat,
		/// <summary>
		/// Values step by two from soldat at 0, so an odd integer cast to this type matches no
		/// member.
		/// </summary>
		chest = 2,
		starcon = 4,
		countS = 6
	}

	public enum ButtonType
	{
		CloseButton,
		ShopButton,
		UpgradeButton,
		ResetButton,
		ExitMainMenuButton,
		RewardButton,
		MapButton
	}

	public enum WindowsType
	{
		Setting,
		Shop,
		MainBack,
		Map
	}
	public enum WindowsTypePopup
	{
		full,
		popup
	}
	public enum ButtonObjectType
	{
		BUTTON,
		Toolle
	}

	/// <summary>
	/// The names windows are shown by, through these members and through their names as strings.
	/// </summary>
	public enum NavigationButtonType
	{
		Default,
		Main,
		Shop,
		Map,
		Setting,
		ToChest,
		pause,
		CloseWindows
	}

	public enum AchivType
	{
		clickPirat,
		collectMoney,
		returnGame
	}

	public enum BigItemEnum
	{
		None,
		K,
		M,
		MM,
		T,
		KV,
		KI,
		SE,
		SI
	}
}
