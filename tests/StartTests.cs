/*
 * Starts with base(false), so the game is not started for these tests: the first test loads Splash
 * itself frame by frame, and the second calls Program.start. Together they check the first-run
 * defaults, the sign-in, the store start and how the main menu follows the locks and the coins.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest {

	public StartTests() : base(false) {
	}

	[Fact]
	public void startUpSetsTheDefaultsSignsInInitialisesTheStoreAndOpensTheMainMenu() {
		bool initialised = false;
		// Subscribes before Splash loads so the initialisation event isn't missed.
		StoreEvents.OnSoomlaStoreInitialized += () => initialised = true;
		// Setting 0 first means the later 1 proves Splash set it.
		QualitySettings.vSyncCount = 0;
		Engine.sceneBuilder = Scenes.build;
		Application.LoadLevel("Splash");
		Engine.frame(1 / 60f);
		// Two frames of 1/60 second are enough to get from Splash to MainMenu.
		Engine.frame(1 / 60f);

		// Each of these first-run keys must exist and hold 0.
		foreach (string key in new[] { "achievement_unlock_all_seasons", "achievement_earn_50_score", "achievement_earn_800_score", "isQuadSetting", "FIRST_TIME" }) {
			Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("vsync"));
		Assert.Equal(60, PlayerPrefs.GetInt("targetFrameRate"));
		Assert.Equal(1, PlayerPrefs.GetInt("treeSpanWait"));
		Assert.Equal(1, PlayerPrefs.GetInt("isParticleEnable"));
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.True(SplashController.userAuthenticate);
		Assert.True(initialised);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void theMainMenuGivesTheFirstCoinsAndFollowsTheLocksAndTheCoins() {
		Program.start();
		Assert.Equal(1000, IAPController.getTotalVal());
		Assert.True(shown("unlockNotificationPanel"));
		Assert.Equal("1", find<Text>("unlockNotificationText").text);
		Assert.False(find<Button>("seasions1Button").interactable);
		Assert.False(find<Button>("seasions7Button").interactable);

		act("click loadSeasion Seasion1", "wait 2");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// The menu reflects this unlock only after it is left and reopened.
		IAPController.unlockSeason("Seasion1");
		act("click goToSeetingScene", "wait 1", "click goMainMenu", "wait 1");
		Assert.True(find<Button>("seasions1Button").interactable);
		Assert.False(find<Button>("seasions2Button").interactable);
		Assert.False(shown("seasions1UnlockButton"));
		Assert.True(shown("seasions2UnlockButton"));
		Assert.True(find<Button>("unlockButton").interactable);

		// takeCollected takes 50, leaving 950, which is below the 1000 the unlock button needs.
		IAPController.takeCollected();
		act("click loadProfile", "wait 1", "click goMainMenu", "wait 1");
		Assert.False(find<Button>("unlockButton").interactable);

		// The season opens after more than 0.5 and at most 1.5 seconds.
		act("click loadSeasion Seasion1", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		act("wait 1");
		Assert.Equal("Seasion1", Application.loadedLevelName);
	}
}
