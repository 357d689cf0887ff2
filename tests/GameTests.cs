/*
 * Plays the mission screen, the loading screen and levels through the Play harness, asserting on
 * Status counters, DummyTarget.health, Time.timeScale, the loaded scene and objects found by name.
 * PlayLevel is the shared entry: it picks a level on SelectLevelPage and waits past the loading
 * screen, so most tests start inside a running level, where in level 1 Zombie1 starts in the line
 * of fire.
 */
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	// From the mission screen through the loading screen into the level.
	void PlayLevel(int level)
	{
		Run("wait 0.1", "load SelectLevelPage");
		GameObject.Find("Mission").GetComponent<SavingMission>().levelNum = level;
		// The loading test shows the level opening between 3.55 and 4.15 seconds after the tap, so
		// 4.1 lands inside the level.
		Run("tap SMissionBtn", "wait 4.1");
	}

	static Transform Player { get { return GameObject.Find("Player").transform; } }

	[Fact]
	public void MissionButtonLoadsTheLoadingScreenForItsLevelAndOtherPressesDoNothing()
	{
		// Tapping the mission background must not leave the page.
		Run("wait 0.1", "load SelectLevelPage", "tap AMissionBg");
		Assert.Equal("SelectLevelPage", host.scene);
		Run("tap SMissionBtn");
		Assert.Equal("Loading", host.scene);
		Assert.Equal("level1", Loading.levelName);
	}

	[Fact]
	public void LoadingScreenCountsDotsFadesTheLogoInSpinsThenOpensTheLevelAfresh()
	{
		// Nonzero counters and low health are set first so the level can be seen to reset them.
		Status.zombieCount = 7;
		Status.levelScore = 70;
		DummyTarget.health = 3;
		// At 1.05 seconds after the tap the text shows two dots and the logo is still invisible; a
		// second later it shows one dot.
		Run("wait 0.1", "load SelectLevelPage", "tap SMissionBtn", "wait 1.05");
		TextMesh text = GameObject.Find("LoadingTxt").GetComponent<TextMesh>();
		Assert.Equal("Loading..", text.text);
		Assert.Equal(0f, GameObject.Find("timuzlogo").guiTexture.color.a);
		Run("wait 1");
		Assert.Equal("Loading.", text.text);
		Run("wait 1.5");
		// By 2.55 seconds the logo has faded mostly in, and at 4.15 seconds the level is open.
		Assert.InRange(GameObject.Find("timuzlogo").guiTexture.color.a, 0.6f, 0.9f);
		Assert.NotEqual(0f, GameObject.Find("Spinner").transform.eulerAngles.z);
		Assert.Equal("Loading", host.scene);
		Run("wait 0.6");
		Assert.Equal("level1", host.scene);
		Assert.Equal(new[] { 1, 0, 0 }, new[] { Status.currentlevel, Status.zombieCount, Status.levelScore });
		Assert.InRange(DummyTarget.health, 99, 100);
	}

	[Fact]
	public void LevelControlsShootReloadZoomChangeGunTurnWalkAndJump()
	{
		PlayLevel(1);
		AssertRect("ShootingBtn", 1088, 144, 106, 106);
		// The first shot kills Zombie1 and counts one kill, and "show" lists a label reading 10.
		Run("tap ShootingBtn", "wait 0.1");
		Assert.False(GameObject.Find("Zombie1"));
		Assert.Equal(1, Status.zombieCount);
		Assert.Contains("label 10 at", Run("show"));
		// The health bar's width tracks the health value.
		Assert.Equal(DummyTarget.health, GameObject.Find("HealthBar").guiTexture.GetScreenRect().width);
		// These five further taps add two kills before the gun runs dry.
		Assert.Contains("no bullets", Run("tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn"));
		Assert.Equal(3, Status.zombieCount);
		Assert.Contains("field of view 20", Run("tap ZommingBtn"));
		Assert.Contains("field of view 60", Run("tap ZommingBtn"));
		// A finger held still on the shoot button while a new one lands on zoom must zoom without
		// firing.
		Fingers(("ShootingBtn", TouchPhase.Stationary), ("ZommingBtn", TouchPhase.Began));
		string printed = Run();
		Assert.Contains("field of view 20", printed);
		Assert.DoesNotContain("bullets", printed);
		Run("tap GunChangeBtn");
		Assert.False(GameObject.Find("Rifle"));
		Assert.True(GameObject.Find("Shotgun"));
		// A 100-pixel drag turns the player 20 degrees and moves it along x.
		Run("drag 100 0");
		Assert.Equal(20f, Player.eulerAngles.y, 1);
		Assert.True(Player.position.x > 0.1f);
		// 0.2 seconds into the jump the player is above 1.5, and a second later it is back at 1.
		Run("press Jump", "wait 0.2");
		Assert.True(Player.position.y > 1.5f);
		Run("wait 1");
		Assert.Equal(1f, Player.position.y);
	}

	[Fact]
	public void ShotsKillOnlyAnEnemyInTheLineOfFireAndNeedBullets()
	{
		PlayLevel(1);
		// Turned 20 degrees away, the shot misses Zombie1.
		Run("drag 100 0", "tap ShootingBtn");
		Assert.True(GameObject.Find("Zombie1"));
		Run("drag -100 0");
		// Untagged, Zombie1 survives four aimed shots and no kill is counted.
		GameObject.Find("Zombie1").tag = "Untagged";
		Run("tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn");
		Assert.True(GameObject.Find("Zombie1"));
		Assert.Equal(0, Status.zombieCount);
		GameObject.Find("Zombie1").tag = "Enemy";
		// Five shots have been fired by here, so this sixth finds no bullets until the reload.
		Run("tap ShootingBtn");
		Assert.True(GameObject.Find("Zombie1"));
		Run("tap BulletReloadBtn", "tap ShootingBtn");
		Assert.False(GameObject.Find("Zombie1"));
	}

	[Fact]
	public void ZombieInReachTakesHealthAboutOnceASecond()
	{
		PlayLevel(1);
		int before = DummyTarget.health;
		Run("wait 5");
		// Five seconds in reach cost four to six health, about one a second; after the kill at 501
		// health holds.
		Assert.InRange(before - DummyTarget.health, 4, 6);
		Run("tap ShootingBtn");
		before = DummyTarget.health;
		Run("wait 3");
		Assert.Equal(before, DummyTarget.health);
	}

	[Fact]
	public void PauseStopsTimeAndLevelTapsAndEachWayOutRunsTimeAgain()
	{
		PlayLevel(1);
		Run("tap PausePageBtn");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameObject.Find("PCloseBtn"));
		int health = DummyTarget.health;
		// While paused, the pause button does not unpause, the shot does nothing and no health is
		// lost.
		Run("tap PausePageBtn", "tap ShootingBtn", "wait 2");
		Assert.Equal(0, Status.zombieCount);
		Assert.Equal(health, DummyTarget.health);
		Run("tap PCloseBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameObject.Find("PausePage"));
		Run("tap PausePageBtn", "tap PMoreGameBtn");
		Assert.True(WebViewTest.ismoreGamesShowing);
		// Escape closes more games, and going home must restore normal time.
		Run("key escape", "tap PHomeBtn");
		Assert.Equal("MenuPage", host.scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsTheSameLevelWithFreshCounters()
	{
		PlayLevel(2);
		// Restarting from the paused state goes through Loading with time running.
		Run("tap ShootingBtn", "wait 2", "tap PausePageBtn", "tap PRestBtn");
		Assert.Equal("Loading", host.scene);
		Assert.Equal(1f, Time.timeScale);
		Run("wait 4.1");
		Assert.Equal("level2", host.scene);
		Assert.Equal(new[] { 2, 0, 0 }, new[] { Status.currentlevel, Status.zombieCount, Status.levelScore });
		Assert.InRange(DummyTarget.health, 99, 100);
	}

	[Fact]
	public void ReachingTheTargetCompletesTheLevelAfterThreeSecondsAndTheEighthWinsTheGame()
	{
		PlayLevel(1);
		// Three kills reach the target; the page changes between 2.9 and 3.1 seconds later.
		Run("tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn", "wait 2.9");
		Assert.Equal("level1", host.scene);
		Run("wait 0.2");
		Assert.Equal("LevelCompletePage", host.scene);
		// The same finish on level 8 opens GameWin instead.
		PlayLevel(8);
		Run("tap ShootingBtn", "tap ShootingBtn", "tap ShootingBtn", "wait 3.1");
		Assert.Equal("GameWin", host.scene);
	}

	[Fact]
	public void SpinnerTurnsFiveDegreesAFrame()
	{
		PlayLevel(1);
		float before = GameObject.Find("Pickup").transform.eulerAngles.x;
		Run("wait 0.05");
		// 15 is three frames of 5 degrees, so the wait of 0.05 seconds runs three frames; the
		// modulo covers wrapping past 360.
		Assert.Equal((before + 15f) % 360f, GameObject.Find("Pickup").transform.eulerAngles.x, 2);
	}
}
