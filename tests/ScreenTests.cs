using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest {

	/// <summary>
	/// Counts only seasons 1 to 7 by their "Seasion" names, so Seasion8, which holds the starting
	/// coins, never adds to the count.
	/// </summary>
	static int unlocked() {
		return Enumerable.Range(1, 7).Count(season => IAPController.getSeasonStatus("Seasion" + season));
	}

	[Fact]
	public void coinsUnlockARandomLockedSeason() {
		// The starting 1000 coins are taken as soon as unlock is clicked, but the season only
		// unlocks between 4.5 and 6 seconds later, while waitPanel stays up.
		act("click goToUnlockPage", "wait 1", "click unlock unlockButton1");
		Assert.Equal(0, IAPController.getTotalVal());
		Assert.True(shown("waitPanel"));
		act("wait 4.5");
		Assert.Equal(0, unlocked());

		act("wait 1.5");
		Assert.Equal(1, unlocked());
		Assert.False(shown("waitPanel"));
		Button button = find<Button>("unlockButton1");
		// The sprite name is the name of the season that was picked at random, and the -1 x scale
		// and the rotation show that the button's flip animation ran.
		Assert.True(IAPController.getSeasonStatus(button.image.sprite.name));
		Assert.Equal(-1, button.transform.localScale.x);
		Assert.NotEqual(Quaternion.identity, button.transform.rotation);

		act("click goMain", "wait 1", "click goToUnlockPage", "wait 1");
		// After the unlock the total is 0, and reopening the page then shows collectedMsg in place
		// of the season buttons.
		Assert.True(shown("collectedMsg"));
		Assert.False(shown("seasionsButtons"));

		for (int season = 1; season <= 7; season++) {
			IAPController.unlockSeason("Seasion" + season);
		}
		// With all seven seasons unlocked, the unlock text is hidden.
		act("click goMain", "wait 1", "click goToUnlockPage", "wait 1");
		Assert.False(shown("unlockText"));
	}

	[Fact]
	public void theOlderSeasonScreenLoadsByTheLocks() {
		act("click SeasionsController.loadSeasion Seasion3");
		Assert.True(shown("seasionUnlockPanel"));
		Assert.Equal("Seasion3", SeasionsController.seasionName);

		// unLock stores 1 under "Seasions3", a key spelled differently from the "Seasion3" names
		// IAPController uses, and a second loadSeasion3 then opens the Summer scene.
		act("click loadSeasion3", "click unLock", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Seasions3"));
		act("click loadSeasion3", "wait 0.1");
		Assert.Equal("Summer", Application.loadedLevelName);

		// Without its unlock, loadSeasion2 stays on MainMenu; after unLockSeasion2 it opens
		// Spring3.
		act("click LevelContoller.loadMainMenu", "wait 1", "click loadSeasion2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		act("click unLockSeasion2", "wait 1", "click loadSeasion2", "wait 0.1");
		Assert.Equal("Spring3", Application.loadedLevelName);

		// After an IAPController unlock, loading Seasion3 opens the scene of the same name.
		IAPController.unlockSeason("Seasion3");
		act("click loadMainMenu", "wait 1", "click SeasionsController.loadSeasion Seasion3", "wait 0.1");
		Assert.Equal("Seasion3", Application.loadedLevelName);
	}

	[Fact]
	public void theProfileShowsTheNumbersAndResets() {
		// Expected totals: collected 1025 is the 1000 starting coins plus Seasion2's 25, best
		// score 60 is the larger of 40 and 60, and count 5 is 3 plus 2; Seasion8 shows the 1000
		// starting coins.
		IAPController.setSeasonData("Seasion2", 40, 3);
		IAPController.setSeasonCollected("Seasion2", 25);
		IAPController.setSeasonData("Seasion5", 60, 2);
		act("click loadProfile", "wait 1");
		Assert.Equal(new[] { "1025", "60", "5" }, new[] { "totalCollectedTxt", "totalBestScoreTxt", "totalCountTxt" }.Select(name => find<Text>(name).text));
		Assert.Equal(new[] { "25", "40", "3" }, new[] { "seasion2CollectedTxt", "seasion2BestScoreTxt", "seasion2CountTxt" }.Select(name => find<Text>(name).text));
		Assert.Equal("1000", find<Text>("seasion8CollectedTxt").text);

		// deleteProfile clears preferences such as vsync; resetProfile returns to MainMenu with
		// 1000 coins and a best score of 0.
		act("click deleteProfile");
		Assert.False(PlayerPrefs.HasKey("vsync"));
		act("click resetProfile", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1000, IAPController.getTotalVal());
		Assert.Equal(0, IAPController.getBestScore());

		// From the profile, goMainMenu loads MainMenu after more than 0.4 and at most 0.6 seconds.
		act("click loadProfile", "wait 1", "click goMainMenu", "wait 0.4");
		Assert.Equal("Profile", Application.loadedLevelName);
		act("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void theSettingsShowAndSaveEachChoice() {
		act("click goToSeetingScene", "wait 1");
		Assert.All(new[] { "highQualityToggle", "toggleON", "vsyncONToggle", "fps60Toggle" }, name => Assert.True(find<Toggle>(name).isOn, name));
		Assert.False(find<Toggle>("muteToggle").isOn);

		// Low quality saves treeSpanWait 3 and isQuadSetting 1, toggleOff saves isParticleEnable
		// 0, vsyncOff saves 0, fps30 saves 30, and mute sets the volume to 0; each choice also
		// goes to SplashController's statics or the engine setting.
		act("toggle lowQualityToggle on", "toggle toggleOff on", "toggle vsyncOffToggle on", "toggle fps30Toggle on", "toggle muteToggle on");
		Assert.False(find<Toggle>("highQualityToggle").isOn);
		Assert.Equal(new[] { 3, 1, 0, 0, 30 }, new[] { "treeSpanWait", "isQuadSetting", "isParticleEnable", "vsync", "targetFrameRate" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(new[] { 3, 0, 30 }, new[] { SplashController.treeSpanWait, QualitySettings.vSyncCount, Application.targetFrameRate });
		Assert.True(SplashController.isQuadSetting);
		Assert.False(SplashController.isParticleEnable);
		Assert.Equal(0, AudioListener.volume);

		// Normal quality saves treeSpanWait 2 and isQuadSetting 0, and the earlier vsync and mute
		// choices show again when the screen is reopened.
		act("toggle normalQualityToggle on", "click goMainMenu", "wait 1", "click goToSeetingScene", "wait 1");
		Assert.Equal(new[] { 2, 0 }, new[] { "treeSpanWait", "isQuadSetting" }.Select(PlayerPrefs.GetInt));
		Assert.True(find<Toggle>("normalQualityToggle").isOn);
		Assert.True(find<Toggle>("vsyncOffToggle").isOn);
		Assert.True(find<Toggle>("muteToggle").isOn);

		act("click goMainMenu", "wait 1");
		// Each tuple is a quality preset and the vSyncCount and targetFrameRate it gives; preset 3
		// leaves the frame rate at -1.
		foreach (var preset in new[] { (1, 1, 60), (2, 0, 60), (3, 0, -1), (4, 1, 30) }) {
			act("click setQuality" + preset.Item1);
			Assert.Equal((preset.Item2, preset.Item3), (QualitySettings.vSyncCount, Application.targetFrameRate));
		}
	}

	[Fact]
	public void achievementsAreReportedAndPaidOnce() {
		// With all seasons unlocked and a best score of 160, one round trip through the profile
		// reports four achievements and pays 1100 extra coins into Seasion8 (500 + 100 + 200 +
		// 300).
		for (int season = 1; season <= 7; season++) {
			IAPController.unlockSeason("Seasion" + season);
		}
		IAPController.setSeasonData("Seasion4", 160, 1);
		act("click loadProfile", "wait 1", "click goMainMenu", "wait 1");
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_EARN_100_SCORE", "YOUR_ACHIEVEMENT_ID_EARN_150_SCORE", "YOUR_ACHIEVEMENT_ID_EARN_50_SCORE", "YOUR_ACHIEVEMENT_ID_UNLOCK_ALL_SEASONS" }, Social.achievements.Keys.OrderBy(id => id));
		Assert.Equal(1000 + 500 + 100 + 200 + 300, IAPController.getSeasonCollected("Seasion8"));

		// A second round trip pays nothing, so Seasion8 stays at 2100.
		act("click loadProfile", "wait 1", "click goMainMenu", "wait 1");
		Assert.Equal(2100, IAPController.getSeasonCollected("Seasion8"));

		GameCenterController.reportScore("Seasion4");
		string printed = log(() => act("click showShowAchievementsUI", "click showLeaderBoard"));
		Assert.Contains("YOUR_ACHIEVEMENT_ID_EARN_150_SCORE: 100%", printed);
		Assert.Contains("YOUR_LEADERBOARD_ID_SEASON_4: 160", printed);
		Assert.Contains("YOUR_LEADERBOARD_ID_COMMON: 160", printed);
	}

	[Fact]
	public void aWatchedAdPaysFiftyAndStartsTheCooldown() {
		// A finished ad adds 50 to the starting 1000, disables earnButton, and saves a UTC
		// cooldown about 120 seconds ahead.
		Assert.True(find<Button>("earnButton").interactable);
		act("click show", "adfinished");
		Assert.Equal(1050, IAPController.getTotalVal());
		Assert.True(shown("adMessagePanel"));
		Assert.False(find<Button>("earnButton").interactable);
		Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("CooldownTime")), DateTime.UtcNow.AddSeconds(118), DateTime.UtcNow.AddSeconds(120));

		act("click closeAdMessagePanel");
		Assert.False(shown("adMessagePanel"));
		// During the cooldown, show sets no finish callback.
		act("click show");
		Assert.Null(UnityAdsHelper.onFinished);
	}

	[Fact]
	public void anAdWithoutRewardPaysNothing() {
		// The ad message still shows, but the total stays at 1000.
		act("click showWithOutReward", "adfinished");
		Assert.Equal(1000, IAPController.getTotalVal());
		Assert.True(shown("adMessagePanel"));
	}
}
