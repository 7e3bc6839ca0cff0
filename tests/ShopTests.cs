/*
 * Drives the shop through commands and checks coins, item quantity, the dialog, the locks and the
 * progress that survives a scene load. Coins are added directly through
 * ShopController.AddCurrency, and the item's price here is 2.
 */
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	[Fact]
	public void ShopAndItsDialogShowWithThePrice ()
	{
		Scene.Command ("Shop ShowShop");
		Assert.True (Find ("ShopUI").activeSelf);
		Scene.Command ("ShopItem ShowDialog");
		Assert.True (Find ("Dialog").activeSelf);
		Assert.Equal ("2", Get<UILabel> ("BuyPrice").text);
		Scene.Command ("Shop CloseShop");
		Assert.False (Find ("ShopUI").activeSelf);
	}

	[Fact]
	public void DialogYesBuysWithEnoughCoinsUpToTheMaximum ()
	{
		ShopController shop = ShopController.Instance;
		ShopItem item = Get<ShopItem> ("ShopItem");
		Scene.Command ("ShopItem ShowDialog");
		// One coin is short of the price of 2, so the deny sound plays and the dialog stays open.
		// Adding 4 makes 5, and a buy leaves 3.
		shop.AddCurrency (1);
		Printed ();
		Scene.Command ("Shop DialogYes");
		Assert.Contains ("Shop: plays deny", Printed ());
		Assert.Equal (0, item.currentQuantity);
		Assert.Equal (1, shop.currency);
		Assert.True (Find ("Dialog").activeSelf);
		Assert.True (Find ("Lock").activeSelf);

		shop.AddCurrency (4);
		Scene.Command ("Shop DialogYes");
		Assert.Contains ("Shop: plays success", Printed ());
		Assert.Equal (1, item.currentQuantity);
		Assert.Equal (3, shop.currency);
		Assert.Equal ("3", Get<UILabel> ("Currency").text);
		Assert.Equal ("1", Get<UILabel> ("ItemQuantity").text);
		Assert.False (Find ("Dialog").activeSelf);
		Assert.True (Get<ShopListItem> ("ShopList").available);
		Assert.False (Find ("Lock").activeSelf);

		// At the maximum of one, the item lock shows and the item's button is disabled.
		Scene.Command ("Shop DialogYes");
		Assert.True (Find ("ItemLock").activeSelf);
		Assert.False (Get<UIButton> ("ShopItem").isEnabled);
		Scene.Command ("ShopItem UseItem");
		Assert.Equal (1, item.currentQuantity);
		Assert.Equal ("1", Get<UILabel> ("ItemQuantity").text);
		shop.AddCurrency (2);
		Scene.Command ("Shop DialogYes");
		Assert.Equal (1, item.currentQuantity);
		Assert.Equal (3, shop.currency);
	}

	[Fact]
	public void ProgressComesBackInANewSceneUnlessClearPrefsOnStart ()
	{
		ShopController.Instance.AddCurrency (5);
		Scene.Command ("ShopItem ShowDialog");
		Scene.Command ("Shop DialogYes");
		Scene.Load ();
		Assert.Equal (3, ShopController.Instance.currency);
		Assert.Equal ("3", Get<UILabel> ("Currency").text);
		Assert.Equal (1, Get<ShopItem> ("ShopItem").currentQuantity);
		Assert.True (Get<ShopListItem> ("ShopList").available);

		GameObject clearing = new GameObject ("ClearingShop");
		// The object is kept inactive so the label and clearPrefsOnStart are set before activation
		// sends Awake and OnEnable. The currency is expected to be 0 right after activation, with
		// no frame run.
		clearing.SetActive (false);
		ShopController shop = clearing.AddComponent<ShopController> ();
		shop.currencyLabel = Get<UILabel> ("Currency");
		shop.clearPrefsOnStart = true;
		clearing.SetActive (true);
		Assert.Equal (0, shop.currency);
		// The cleared prefs hold in the next scene too: no item is bought and the list entry is
		// unavailable.
		Scene.Load ();
		Assert.Equal (0, Get<ShopItem> ("ShopItem").currentQuantity);
		Assert.False (Get<ShopListItem> ("ShopList").available);
	}
}
