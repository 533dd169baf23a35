/*
 * Checks game rules outside the menus: gesture states from pointer input, shield-before-health
 * damage, the score combo multiplier, the PlayerPrefs-backed progress store, and BlockSpawner's
 * distance-based block choice. Most tests use a level stripped of enemies, buildings, power lines
 * and jets. Time is driven frame by frame through Play.Wait and Host.Step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void GesturesAreTapsHoldsSwipesAndCountedTaps()
	{
		Play.Load("Menu");
		Vector2 p = new Vector2(700, 100);
		// A press is a tap at once: state Tapping, count 1, position recorded.
		Host.Press(p);
		Host.Step(Program.Frame);
		Assert.Equal(GestureState.Tapping, GestureHandler.gestureState);
		Assert.Equal(1, GestureHandler.tapCount);
		Assert.Equal(p, (Vector2)GestureHandler.gesturePosition);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(GestureState.Completed, GestureHandler.gestureState);
		Host.Press(p);
		Host.Step(Program.Frame);
		Assert.Equal(2, GestureHandler.tapCount);
		Host.Release();
		Host.Step(Program.Frame);
		// Two frames after a release the state is back to None.
		Host.Step(Program.Frame);
		Assert.Equal(GestureState.None, GestureHandler.gestureState);
		// The tap count resets to 0 within 0.35 seconds of the last tap.
		Play.Wait(0.35f);
		Assert.Equal(0, GestureHandler.tapCount);

		// With timeScale at zero the press must still turn from Tapping to Holding between 0.4 and
		// 0.6 seconds.
		Time.timeScale = 0;
		Host.Press(p);
		Play.Wait(0.4f);
		Assert.Equal(GestureState.Tapping, GestureHandler.gestureState);
		Play.Wait(0.2f);
		Assert.Equal(GestureState.Holding, GestureHandler.gestureState);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(GestureState.Completed, GestureHandler.gestureState);

		// A 100-pixel vertical move while pressed is a swipe either way, and touchDelta.y keeps
		// the sign, -100 or 100.
		foreach (float dy in new[] { -100f, 100f })
		{
			Host.Press(new Vector2(400, 240));
			Host.Step(Program.Frame);
			Host.Move(new Vector2(400, 240 + dy));
			Host.Step(Program.Frame);
			Assert.Equal(GestureState.Swiping, GestureHandler.gestureState);
			Host.Release();
			Host.Step(Program.Frame);
			Assert.Equal(GestureState.SwipeCompleted, GestureHandler.gestureState);
			Assert.Equal(dy, GestureHandler.touchDelta.y);
		}
	}

	[Fact]
	public void ShieldTakesDamageFirstAndRegrowsAfterItsWait()
	{
		Play.LoadEmptyLevel();
		HealthAndShield health = Play.PlayerHealth;
		// 70 damage empties the shield first and passes the rest to health, which ends at 80.
		health.AddDamage(70);
		Assert.Equal(0f, health.currentShield);
		Assert.Equal(80f, health.currentHealth);
		Play.Wait(2);
		health.AddDamage(10);
		// The regrowth wait counts from the latest hit: 4.9 seconds after the first hit the shield
		// is still 0, yet 3.4 seconds after this one it is growing.
		Play.Wait(2.9f);
		Assert.Equal(0f, health.currentShield);
		Assert.Equal(70f, health.currentHealth);
		Play.Wait(0.5f);
		Assert.True(health.currentShield > 0);

		health.invincible = true;
		// While invincible, damage changes nothing; 500 damage afterwards kills the player.
		health.AddDamage(500);
		Assert.Equal(70f, health.currentHealth);
		health.invincible = false;
		health.AddDamage(500);
		Assert.True(health.dead);
		Assert.Equal(PlayerState.Dead, PlayerControl.playerState);
		float left = health.currentHealth;
		// Once dead, further damage no longer lowers health.
		health.AddDamage(10);
		Assert.Equal(left, health.currentHealth);
	}

	[Fact]
	public void ComboMultipliesPointsShowsEveryFifthStepAndLapses()
	{
		Play.LoadEmptyLevel();
		PlayerScore score = Play.Player.GetComponent<PlayerScore>();
		for (int i = 0; i < 3; i++) score.AddPoints(10);
		// 60 equals 10×1 + 10×2 + 10×3.
		Assert.Equal(60, score.points);
		Play.Wait(2.6f);
		Assert.Equal(0, score.multiplier);

		for (int i = 0; i < 5; i++) score.AddPoints(1);
		// The fifth consecutive award spawns an X5 icon, drawn by OnGUI on the next frame; the
		// tenth adds a second.
		Assert.Equal("X5", Play.Find<MultiplierIcon>("MultiplierIcon(Clone)").text);
		Host.Step(Program.Frame);
		Assert.True(Play.Drew("X5"));
		for (int i = 0; i < 5; i++) score.AddPoints(1);
		Assert.Equal(2, Play.Count("MultiplierIcon(Clone)"));
		Play.Wait(1.1f);
		Assert.Equal(0, Play.Count("MultiplierIcon(Clone)"));
	}

	[Fact]
	public void SavedProgressKeepsBestScoresLocksAndPoints()
	{
		Play.Load("Dublin");
		// The best score keeps the highest: 50 does not replace 100, 120 does; reads use Dublin,
		// the loaded level.
		PlayerData.SetLevelBestScore(100);
		PlayerData.SetLevelBestScore(50);
		Assert.Equal(100, PlayerData.GetLevelBestScore("Dublin"));
		PlayerData.SetLevelBestScore(120);
		Assert.Equal(120, PlayerData.GetLevelBestScore("Dublin"));

		PlayerData.SetCurrentLevelScore(70);
		PlayerData.SetCurrentKills(3);
		Assert.Equal(70, PlayerData.GetCurrentLevelScore());
		// Current score and kills are read once; the second read returns 0.
		Assert.Equal(0, PlayerData.GetCurrentLevelScore());
		Assert.Equal(3, PlayerData.GetCurrentKills());
		Assert.Equal(0, PlayerData.GetCurrentKills());

		PlayerData.SetDamagePoints(5);
		// Removing more than the saved 5 leaves it untouched; removing exactly 5 leaves 0.
		PlayerData.RemoveDamagePoints(8);
		Assert.Equal(5, PlayerPrefs.GetInt("DamagePoints"));
		PlayerData.RemoveDamagePoints(5);
		Assert.Equal(0, PlayerPrefs.GetInt("DamagePoints"));

		PlayerData.UnlockLevel(2);
		// UnlockLevel has no effect before SetUpLevels, which unlocks level 1 only; afterwards
		// level 2 unlocks but level 3 stays locked.
		Assert.False(PlayerData.CheckLevelUnlocked(2));
		PlayerData.SetUpLevels();
		Assert.True(PlayerData.CheckLevelUnlocked(1));
		Assert.False(PlayerData.CheckLevelUnlocked(2));
		PlayerData.UnlockLevel(2);
		PlayerData.UnlockLevel(3);
		Assert.True(PlayerData.CheckLevelUnlocked(2));
		Assert.False(PlayerData.CheckLevelUnlocked(3));

		PlayerData.SetLevelNukeRating(2);
		Assert.Equal(2, PlayerData.GetLevelNukeRating("Dublin"));
		PlayerData.ResetLevelNukeRating();
		Assert.Equal(0, PlayerData.GetLevelNukeRating("Dublin"));
		PlayerData.ClearData();
		Assert.False(PlayerPrefs.HasKey("Level1Lock"));
	}

	[Fact]
	public void BlockSpawnerDrawsFromItsStageRange()
	{
		Play.LoadEmptyLevel();
		GameObject spawner = GameObject.Find("BlockSpawner");
		GameObject[] prefabs = spawner.GetComponent<BlockSpawner>().blocks;
		int Spawned()
		{
			int before = Host.Objects.Count();
			spawner.SendMessage("SpawnBlock");
			// Takes the object SpawnBlock appended and maps its clone name back to a prefab index;
			// no match gives -1, failing the range checks.
			GameObject block = Host.Objects.ElementAt(before);
			return System.Array.FindIndex(prefabs, p => p.name + "(Clone)" == block.name);
		}
		int[] first = Enumerable.Range(0, 20).Select(i => Spawned()).ToArray();
		Assert.All(first, i => Assert.InRange(i, 0, 2));
		// At 1600 distance, after one frame, the draw moves from prefabs 0 to 2 to prefabs 3 to 7,
		// and a huge distance stays there.
		GlobalSettings.totalDistanceTravelled = 1600;
		Host.Step(Program.Frame);
		int[] second = Enumerable.Range(0, 20).Select(i => Spawned()).ToArray();
		Assert.All(second, i => Assert.InRange(i, 3, 7));
		GlobalSettings.totalDistanceTravelled = 2e9f;
		Play.Wait(0.1f);
		Assert.InRange(Spawned(), 3, 7);
	}
}
