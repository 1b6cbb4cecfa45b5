using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest {

	static int coins(int season) {
		return IAPController.getSeasonCollected("Seasion" + season);
	}

	[Fact]
	public void aBoughtSeasonUnlocksOnlyWhenBillingIsPaid() {
		// Without a chosen item, a purchase prints a Soomla/Unity message.
		Assert.Contains("Soomla/Unity", log(() => act("click purchaseSeason")));
		act("click displayPurchasePanel Seasion2", "click setItemIdForPurchase " + MyAsset.SEASON2_PURCHABLE_PRODUCT_ID);
		Assert.True(shown("seasionUnlockPanel"));
		MainMenuContoller menu = script<MainMenuContoller>();

		act("click purchaseSeason", "wait 1");
		Assert.False(IAPController.getSeasonStatus("Seasion2"));
		Assert.Same(menu, script<MainMenuContoller>());

		// Only with billing paid does the purchase unlock the season and rebuild the menu, which
		// gives a new MainMenuContoller.
		StoreInventory.billingPaid = true;
		act("click purchaseSeason", "wait 1");
		Assert.True(IAPController.getSeasonStatus("Seasion2"));
		Assert.NotSame(menu, script<MainMenuContoller>());
		Assert.True(find<UnityEngine.UI.Button>("seasions2Button").interactable);
	}

	[Fact]
	public void theStoreKeepsEachSeasonsNumbers() {
		// The best score stays 12 after a lower 0, while the counts add up to 2; collected 30 plus
		// the 1000 starting coins gives a total of 1030.
		IAPController.setSeasonData("Seasion2", 12, 1);
		IAPController.setSeasonData("Seasion2", 0, 1);
		IAPController.setSeasonCollected("Seasion2", 30);
		IAPController.unlockSeason("Seasion2");

		Assert.Equal(12, IAPController.getSeasonScore("Seasion2"));
		Assert.Equal(2, IAPController.getSeasonCount("Seasion2"));
		Assert.Equal(1030, IAPController.getTotalVal());
		Assert.True(IAPController.getSeasonStatus("Seasion2"));
		Assert.False(IAPController.getSeasonStatus("Seasion3"));
	}

	[Fact]
	public void unlockingWithCoinsTakesExactlyAThousandSpreadOverTheSeasons() {
		// Takes the starting coins first, so the total is 1300 (300 + 500 + 400 + 100).
		IAPController.takeSeasonCollected("Seasion8", 1000);
		IAPController.setSeasonCollected("Seasion1", 300);
		IAPController.setSeasonCollected("Seasion2", 500);
		IAPController.setSeasonCollected("Seasion3", 400);
		IAPController.setSeasonCollected("Seasion8", 100);

		IAPController.takeCollectedForSeasonUnlock();

		// 1000 is taken from season 1 upward (300, 500, then 200 of 400), and Seasion8's 100 is
		// left untouched.
		Assert.Equal(new[] { 0, 0, 200, 100 }, new[] { coins(1), coins(2), coins(3), coins(8) });
	}

	[Fact]
	public void aContinueTakesExactlyFifty() {
		IAPController.takeSeasonCollected("Seasion8", 1000);
		IAPController.setSeasonCollected("Seasion1", 30);
		IAPController.setSeasonCollected("Seasion4", 40);

		// 50 is taken in season order: 30 from Seasion1, then 20 of Seasion4's 40.
		IAPController.takeCollected();

		Assert.Equal(new[] { 0, 20 }, new[] { coins(1), coins(4) });
	}

	[Fact]
	public void resetProfileLeavesOnlyTheThousandStartingCoinsAndLocksEverySeason() {
		for (int season = 1; season <= 7; season++) {
			IAPController.unlockSeason("Seasion" + season);
			IAPController.setSeasonData("Seasion" + season, 10, 1);
			IAPController.setSeasonCollected("Seasion" + season, 10);
		}
		IAPController.setSeasonData("Seasion8", 10, 1);
		IAPController.setSeasonCollected("Seasion8", 10);

		// Reset puts 1000 back in Seasion8, zeroes all eight counts, locks seasons 1 to 7 and
		// removes FIRST_TIME.
		IAPController.resetProfile();

		Assert.Equal(1000, IAPController.getTotalVal());
		Assert.Equal(1000, coins(8));
		Assert.Equal(0, IAPController.getBestScore());
		Assert.All(Enumerable.Range(1, 8), season => Assert.Equal(0, IAPController.getSeasonCount("Seasion" + season)));
		Assert.All(Enumerable.Range(1, 7), season => Assert.False(IAPController.getSeasonStatus("Seasion" + season)));
		Assert.False(PlayerPrefs.HasKey("FIRST_TIME"));
	}

	[Fact]
	public void aSeasonUnlockedTwiceStaysUnlocked() {
		// A repeated unlock leaves the season unlocked.
		IAPController.unlockSeason("Seasion5");
		IAPController.unlockSeason("Seasion5");

		Assert.True(IAPController.getSeasonStatus("Seasion5"));
	}

	[Fact]
	public void theBestScoreIsTheBestOfTheEightSeasons() {
		IAPController.setSeasonData("Seasion3", 40, 1);
		IAPController.setSeasonData("Seasion8", 90, 1);
		IAPController.setSeasonData("Seasion7", 60, 1);

		// Seasion8 counts too, and the order in which scores are set does not matter.
		Assert.Equal(90, IAPController.getBestScore());
	}

	[Fact]
	public void buyingAnUnknownItemIsCaughtAndLogged() {
		// The unknown item's failure is printed with its id, not thrown.
		string printed = log(() => IAPController.purchase("NO_SUCH_ITEM"));

		Assert.Contains("Soomla/Unity", printed);
		Assert.Contains("NO_SUCH_ITEM", printed);
	}
}
