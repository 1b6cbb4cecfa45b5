/*
 * Plays runs inside the Seasion1 scene through Program.act commands such as tap, pass, life and
 * hit, then checks the HUD texts, the season numbers IAPController stores, the spawned objects and
 * the animations. The constructor unlocks Seasion1 and visits settings and back before loading, so
 * the menu is rebuilt with the season open. Some checks narrow a spawner's choices or send trigger
 * messages directly.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SeasonTests : GameTest {

	public SeasonTests() {
		IAPController.unlockSeason("Seasion1");
		act("click goToSeetingScene", "wait 1", "click goMainMenu", "wait 1", "click loadSeasion Seasion1", "wait 2");
	}

	/// <summary>
	/// Matches exact names, so a spawned copy is counted under its "(Clone)" name.
	/// </summary>
	static int count(string name) {
		return Engine.scene.Count(g => g.name == name);
	}

	[Fact]
	public void aRunScoresLevelsUpAndReachesTheProfile() {
		// After two passes and four life pickups, lifeCounter reads 0. A fifth pickup and then a
		// hit still leave 0, a score of 3 and no final panel, and only the next hit ends the run.
		act("tap", "wait 4", "pass", "pass", "life", "life", "life", "life");
		Assert.Equal("0", find<Text>("lifeCounter").text);
		act("life", "hit");
		Assert.Equal("0", find<Text>("lifeCounter").text);
		Assert.Equal("3", find<Text>("score").text);
		Assert.False(shown("finalScorePanel"));

		act("hit");
		Assert.True(shown("finalScorePanel"));
		Assert.Equal("3", find<Text>("finalScore").text);
		Assert.Equal(new[] { 3, 1, 3 }, new[] { IAPController.getSeasonScore("Seasion1"), IAPController.getSeasonCount("Seasion1"), IAPController.getSeasonCollected("Seasion1") });

		// In a second run, levelUpPanel appears only after the fifth pass and one more second. The
		// stored numbers become best 5 (the larger of 3 and 5), count 2, and collected 8 (3 + 5).
		act("click resetLevel", "wait 1", "tap", "wait 4", "pass", "pass", "pass", "pass");
		Assert.False(shown("levelUpPanel"));
		act("pass", "wait 1");
		Assert.True(shown("levelUpPanel"));
		Assert.Equal("2", find<Text>("levelText").text);
		Assert.Equal(2, PlayerPrefs.GetInt("Seasion1Level"));
		Assert.Equal(new[] { 5, 2, 8 }, new[] { IAPController.getSeasonScore("Seasion1"), IAPController.getSeasonCount("Seasion1"), IAPController.getSeasonCollected("Seasion1") });
	}

	[Fact]
	public void theWorldScrollsOnceTheRunStarts() {
		GameObject camera = Engine.find("mainCamera");
		act("wait 4");
		// Nothing spawns and the camera stays at x 0 until the run is started with a tap.
		Assert.Equal(0, count("obstacle(Clone)") + count("tree(Clone)") + count("plant(Clone)") + count("life(Clone)"));
		Assert.Equal(0, camera.transform.position.x);

		// one tree, one depth and one cloud height to pick from: each still spawns
		TreeCreator trees = script<TreeCreator>();
		trees.treeSprite = trees.treeSprite.Take(1).ToArray();
		trees.zMax = trees.zMin + 1;
		script<cloudMover>().yMax = script<cloudMover>().yMin;
		// The run happens on another task with a 30-second limit, so a hang fails the test instead
		// of blocking it.
		Assert.True(Task.Run(() => act("tap", "wait 20")).Wait(30000));
		Assert.True(camera.transform.position.x > 70);
		Assert.All(new[] { "obstacle(Clone)", "life(Clone)", "tree(Clone)", "plant(Clone)", "grass01(Clone)", "cloud(Clone)" }, name => Assert.NotEqual(0, count(name)));
		Assert.NotEqual(0, Engine.find("sky").GetComponent<Renderer>().material.mainTextureOffset.x);
		GameObject obstacle = Engine.find("obstacle(Clone)");
		GameObject life = Engine.find("life(Clone)");
		Vector3 obstacleWas = obstacle.transform.position, lifeWas = life.transform.position;
		act("wait 0.5");
		// Over half a second, obstacles move along y and lives move along x.
		Assert.NotEqual(obstacleWas.y, obstacle.transform.position.y);
		Assert.NotEqual(lifeWas.x, life.transform.position.x);

		GameObject grass = Engine.find("grassSet");
		camera.SendMessage("OnTriggerEnter2D", grass.GetComponent<Collider2D>());
		// The camera's trigger with grassSet places a copy 20 units further along x.
		Assert.Equal(grass.transform.position.x + 20, Engine.find("grassSet(Clone)").transform.position.x);

		GameObject cloud = Engine.find("cloud(Clone)");
		Collider2D pipe = obstacle.transform.FindChild("pipe").GetComponent<Collider2D>();
		// CloudDestroyer removes clouds but leaves lives, and Terminator removes the pipe's
		// object.
		Engine.find("CloudDestroyer").SendMessage("OnTriggerEnter2D", life.GetComponent<Collider2D>());
		Engine.find("CloudDestroyer").SendMessage("OnTriggerEnter2D", cloud.GetComponent<Collider2D>());
		Engine.find("Terminator").SendMessage("OnTriggerEnter2D", pipe);
		Assert.DoesNotContain(cloud, Engine.scene);
		Assert.DoesNotContain(pipe.gameObject, Engine.scene);
		Assert.Contains(life, Engine.scene);
	}

	[Fact]
	public void theHudShowsItsPanelsReportsTheScoresAndLoadsTheLevels() {
		act("click showContinuePanel");
		Assert.True(shown("continuePanel"));
		act("click continueLevel");
		Assert.False(shown("continuePanel"));

		// The game over panel appears after more than 1.4 and at most 1.6 seconds.
		act("click showGameOverPanel", "wait 1.4");
		Assert.False(shown("gameOverPanel"));
		act("wait 0.2");
		Assert.True(shown("gameOverPanel"));
		Assert.False(shown("passedPanel"));
		Assert.Equal("hudClip", find<AudioSource>("hudAudioSource").clip.name);

		act("click LevelContoller.pause");
		Assert.True(shown("scorePanel"));

		// After resetLevel, the season board holds the best score 7 once; after both exits, the
		// common board holds 7 twice.
		IAPController.setSeasonData("Seasion1", 7, 1);
		act("click HudController.resetLevel", "wait 1");
		Assert.Equal(new long[] { 7 }, Social.scores["YOUR_LEADERBOARD_ID_SEASON_1"]);
		act("click HudController.goMainMenu", "wait 2");
		Assert.Equal(new long[] { 7, 7 }, Social.scores["YOUR_LEADERBOARD_ID_COMMON"]);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// loadSpring3 is gated on the "Seasions2" preference, not on an IAPController unlock.
		act("click loadSpring3");
		Assert.True(shown("seasionUnlockPanel"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		PlayerPrefs.SetInt("Seasions2", 1);
		act("click loadSpring3");
		Assert.Equal("Spring3", Application.loadedLevelName);
		act("wait 2", "click loadWinter2");
		Assert.Equal("Winter2", Application.loadedLevelName);
	}

	[Fact]
	public void theAnimationsChangeTheirTargetsAndCallBack() {
		// Pausing flips scorePanel to an x scale of -1 within half a second.
		act("click LevelContoller.pause", "wait 0.5");
		Assert.Equal(-1, Engine.find("scorePanel").transform.localScale.x, 3);

		GameObject camera = Engine.find("mainCamera");
		// A shake moves the camera off x 0, and the camera returns there within 3.3 seconds.
		script<CameraController>().shake();
		act("wait 0.3");
		Assert.NotEqual(0, camera.transform.position.x);
		act("wait 3");
		Assert.Equal(0, camera.transform.position.x, 3);

		act("tap", "wait 4", "pass");
		// Just after a pass the fill is between 0.001 and 0.1, and it reaches 0.2 half a second
		// later, so it rises over time and does not jump.
		Assert.InRange(find<Image>("levelBorder").fillAmount, 0.001f, 0.1f);
		act("wait 0.5");
		Assert.Equal(0.2f, find<Image>("levelBorder").fillAmount, 3);
	}
}
