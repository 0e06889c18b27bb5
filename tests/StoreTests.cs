/*
 * Tests of the store screen. Each test sets coin, level and mission globals, shows the store so
 * that its entries fill from those values, then looks entries up by name. It checks their labels,
 * their progress fill and CanBuy, and what ButtonBuyClicked does to the globals and the labels.
 * Entry prices are seen here only through the labels and the coin change after a buy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own scene.
	/// </summary>
	readonly Scene scene = Fresh.Scene();

	UIStoreItem Entry(string name, ItemCosts.ITEM item = ItemCosts.ITEM.HEADSTART)
	{
		// Several entries share the name "real_keys", so for that name the item must match too;
		// for other names the item argument is ignored.
		return scene.ui.uiStore.items.First(i => i.name == name && (name != "real_keys" || i.item == item));
	}

	/// <summary>
	/// Shows the store; its entries are filled on its first frame.
	/// </summary>
	void Show()
	{
		scene.ui.uiStore.gameObject.SetActive(true);
		PlayerLoop.Frame();
	}

	[Fact]
	public void BuyingAnEntryPaysRaisesTheCountAndRefillsTheStore()
	{
		// Globals are set before Show because the entries read them when they fill on the first
		// frame.
		GlobalData.totalCoins = 1200;
		Show();
		UIStoreItem shirt = Entry("coins_item_shirt");
		Assert.Equal("[ffff00]1,000", shirt.labelButton.text);
		Assert.Equal("You have 0", shirt.labelCurrent.text);
		Assert.True(shirt.CanBuy());

		shirt.ButtonBuyClicked();
		// 1200 minus the 1,000 shirt price leaves 200.
		Assert.Equal(200, GlobalData.totalCoins);
		Assert.Equal(1, GlobalData.nSamarretes);
		Assert.Equal("You have 1", shirt.labelCurrent.text);
		// A buy also refreshes the coin label on the home screen.
		Assert.Equal("200", scene.ui.uiHome.labelCoins.text);
	}

	[Fact]
	public void FillWritesEachKindOfEntry()
	{
		GlobalData.nInitialPlus5 = 3;
		GlobalData.levelJump = 3;
		GlobalData.levelMagnet = 5;
		MissionControl.missionLevel = 3;
		Show();
		Assert.Equal("You have 3", Entry("coins_item_plus5").labelCurrent.text);

		// One real-money price is taken from the product list by index and another by product ID.
		Assert.Equal("[ffffff]BUY[-]\n[ffff00]" + InAppCore.getProductList()[1].price + "[-]", Entry("real_keys", ItemCosts.ITEM.TIER2_CUPS).labelButton.text);
		Assert.Equal("25", Entry("real_keys", ItemCosts.ITEM.TIER2_CUPS).labelCurrent.text);
		Assert.Equal("[ffffff]BUY[-]\n[ffff00]" + InAppCore.getProductByID(18).price + "[-]", Entry("real_keys", ItemCosts.ITEM.MODEL_ALL2).labelButton.text);
		Assert.Equal("10 minutes", Entry("real_keys", ItemCosts.ITEM.DOUBLE_COINS_1).labelCurrent.text);

		UIStoreItem jump = Entry("coins_upgrade_jump");
		Assert.Equal("Power jump Lv.3", jump.labelName.text);
		Assert.Equal("[ffff00]5,000", jump.labelButton.text);
		// 0.6 is level 3 out of the 5 at which the magnet entry shows MAX.
		Assert.Equal(0.6f, jump.spriteProgress.fillAmount);
		Assert.Equal(ItemCosts.ITEM.POWER_BOOTS_LEVEL4, jump.item);
		Assert.True(jump.button.isEnabled);

		// At level 5 the upgrade is maxed: it shows MAX, its button is disabled and its item falls
		// back to HEADSTART.
		UIStoreItem magnet = Entry("coins_upgrade_magnet");
		Assert.Equal("[ffff00]MAX", magnet.labelButton.text);
		Assert.False(magnet.button.isEnabled);
		Assert.Equal(ItemCosts.ITEM.HEADSTART, magnet.item);

		Assert.Equal("[ffff00]1,500", Entry("item_skip1").labelButton.text);
	}

	[Fact]
	public void CanBuyIsFalseInTheMoneyPanelWhenCoinsAreShortAndForAMaxedUpgrade()
	{
		GlobalData.totalCoins = 1000000;
		GlobalData.levelX2Score = 5;
		Show();
		// A real-money entry cannot be bought with coins, however many there are.
		Assert.False(Entry("real_keys", ItemCosts.ITEM.COINS1).CanBuy());
		Assert.False(Entry("coins_upgrade_x2score").CanBuy());
		Assert.True(Entry("coins_upgrade_x2coin").CanBuy());
		// CanBuy reads totalCoins when it is called, without a refill, so 749 falls below the
		// x2coin price.
		GlobalData.totalCoins = 749;
		Assert.False(Entry("coins_upgrade_x2coin").CanBuy());
	}

	[Fact]
	public void ButtonBuyClickedRaisesLevelsAndMissionsAndDoesNothingWhenCoinsAreShort()
	{
		GlobalData.totalCoins = 1000;
		Show();
		// Level 1 to 2 costs 500, which takes 1000 down to 500.
		Entry("coins_upgrade_shot").ButtonBuyClicked();
		Assert.Equal(2, GlobalData.levelPowerShot);
		Assert.Equal(500, GlobalData.totalCoins);
		Assert.Equal("Flying shot Lv.2", Entry("coins_upgrade_shot").labelName.text);

		// The next level costs more than the 500 left, so the click changes nothing.
		Entry("coins_upgrade_shot").ButtonBuyClicked();
		Assert.Equal(2, GlobalData.levelPowerShot);
		Assert.Equal(500, GlobalData.totalCoins);

		// The skip spends the last 500 and moves missionLevel to 2.
		Entry("item_skip1").ButtonBuyClicked();
		Assert.Equal(2, MissionControl.missionLevel);
		Assert.Equal(0, GlobalData.totalCoins);

		GlobalData.totalCoins = 100000;
		GlobalData.levelJump = 5;
		// The store's own overload takes a name and an item, and leaves a maxed upgrade and the
		// coins untouched.
		scene.ui.uiStore.ButtonBuyClicked("coins_upgrade_jump", ItemCosts.ITEM.HEADSTART);
		Assert.Equal(5, GlobalData.levelJump);
		Assert.Equal(100000, GlobalData.totalCoins);
	}

	[Fact]
	public void ARealMoneyEntryGrantsNothingWhileTheStoreAnswersUnpaid()
	{
		GlobalData.totalCoins = 100000;
		Show();
		Entry("real_keys", ItemCosts.ITEM.COINS1).ButtonBuyClicked();
		Entry("real_keys", ItemCosts.ITEM.MODEL_ALL).ButtonBuyClicked();
		Assert.Equal(100000, GlobalData.totalCoins);
		// The single purchased character is the one the scene starts with.
		Assert.Equal(1, scene.characters.characters.Count(c => c.purchased));
	}
}
