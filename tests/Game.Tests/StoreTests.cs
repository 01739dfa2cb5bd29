/*
 * Each test starts from a new game with the billing stub reset and the store sheet open on the
 * menu. A purchase is expected to fail unless NPBinding.Billing.PayNextPurchase was called first.
 * Ownership is checked through the OwnStoreType keys in PlayerPrefs and through StagePlayable.
 */
using UnityEngine;
using Xunit;

/// <summary>The store sheet: prices, buying through the confirm dialog, restoring; only a paid purchase owns.</summary>
public class StoreTests
{
	public StoreTests()
	{
		TestEnv.NewGame();
		NPBinding.Billing.Reset();
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("click TogglePanel.OnStoreClick", "wait 1");
	}

	/// <summary>
	/// Checks adventure entry 25 as the content that a purchase is expected to unlock.
	/// </summary>
	static bool StagePlayable() { return DataManager.playerInfo.CanAdventruePlay(DataManager.playerInfo.adventureInfos[25]); }

	[Fact]
	public void StoreListsPricedItemsAndAnUnpaidPurchaseOrANothingRestoreOwnsNothing()
	{
		string screen = TestEnv.Screen();
		Assert.Contains("StoreItem(Clone)/nameLabel: Full Dungeon Pass", screen);
		// Splitting on the label and subtracting one counts its occurrences: nine matches give ten
		// pieces, so nine items are priced USD 0.99.
		Assert.Equal(9, screen.Split("StoreItem(Clone)/priceLabel: USD 0.99").Length - 1);

		// Item 8 is confirmed without payment, and then a restore runs with nothing bought, so
		// both failure messages are expected while the dialog stays open.
		TestEnv.Play("click StoreItem[8].OnBuyClick", "click BuyConfirmDialog.OnConfirmClick", "click StorePanel.OnRestore");
		screen = TestEnv.Screen();
		Assert.Contains("BuyConfirmDialog/titleLabelAdjuster: Buy Full Dungeon Pass?", screen);
		Assert.Contains("originalSystemMessageLabel(Clone): The purchase did not go through.", screen);
		Assert.Contains("originalSystemMessageLabel(Clone): Nothing could be restored.", screen);
		for (int i = 0; i < 9; i++) Assert.False(PlayerPrefs.HasKey("OwnStoreType" + i));
		Assert.False(StagePlayable());

		TestEnv.Play("click BuyConfirmDialog.OnCancelClick");
		Assert.Empty(Engine.Find<BuyConfirmDialog>());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APaidGiftOwnsEveryItemAfterAReloadAndARestoreBringsItBack()
	{
		// StoreItem[0] is saved as store type 8, which the test name calls a gift that owns every
		// item.
		NPBinding.Billing.PayNextPurchase();
		TestEnv.Play("click StoreItem[0].OnBuyClick", "click BuyConfirmDialog.OnConfirmClick");
		Assert.Contains("originalSystemMessageLabel(Clone): Purchase complete. Thank you!", TestEnv.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("OwnStoreType8"));

		// Reloading from prefs shows that the ownership survives a reload.
		DataManager.playerInfo.LoadData();
		Assert.True(StagePlayable());
		TestEnv.Play("click StoreItem[4].OnBuyClick", "click TogglePanel.OnVillageClick", "wait 1");
		Assert.Contains("You already own this item.", TestEnv.Screen());
		Assert.True(Engine.Find<MainPanel>()[0].cat.activeSelf);

		// Wiping every pref removes the ownership, so only the restore below can bring the stage
		// back.
		PlayerPrefs.DeleteAll();
		DataManager.playerInfo.LoadData();
		Assert.False(StagePlayable());
		TestEnv.Play("click TogglePanel.OnStoreClick", "wait 1", "click StorePanel.OnRestore");
		Assert.Contains("Your purchases have been restored.", TestEnv.Screen());
		Assert.True(StagePlayable());
		Assert.Empty(Engine.Errors);
	}
}
