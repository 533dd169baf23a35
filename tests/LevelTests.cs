/*
 * Checks how a level is laid out and filled, how scenery scrolls and wraps, how gestures on the
 * player change its state, and how taps, contact and jumps settle buildings and enemies. Dublin is
 * built from blocks by Play.Load, while most tests start from Play.LoadEmptyLevel and place
 * objects with Play.Spawn. The scroll speed in GlobalSettings is the common measure: 2 when
 * walking, 4 when running and 0 when ducking, blocking, colliding or dead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static int Points { get { return Play.Player.GetComponent<PlayerScore>().points; } }

	[Fact]
	public void LevelIsBuiltFromBlocksAndSpawnersFillIt()
	{
		Play.Load("Dublin");
		GameObject[] prefabs = Play.Find<LevelGenerator>("LevelGenerator").blocks;
		// Seven blocks sit 16 units apart from x 0, the first four made from the first three
		// prefabs and the rest from later ones, so EndOfLevel lands at 7 × 16 = 112.
		GameObject[] blocks = Host.Objects.Where(g => g.name.EndsWith("Block(Clone)")).ToArray();
		Assert.Equal(7, blocks.Length);
		for (int i = 0; i < blocks.Length; i++)
		{
			int index = System.Array.FindIndex(prefabs, p => p.name + "(Clone)" == blocks[i].name);
			Assert.Equal(i * 16, blocks[i].transform.position.x);
			Assert.True(i < 4 ? index <= 2 : index >= 3, blocks[i].name + " at " + i);
		}
		Assert.Equal(112, GameObject.Find("EndOfLevel").transform.position.x);

		Play.LoadEmptyLevel();
		// After 8.5 s the empty level has a block placed at x 30.
		Play.Wait(8.5f);
		Assert.Contains(Host.Objects, g => g.name.EndsWith("Block(Clone)") && g.transform.position.x == 30);

		// With cooldowns of 1 s and 0.5 s, 3 s give two tanks and a jet whose scale is 0.45 with z
		// 2 or 0.55 with z -2.
		Play.Find<TimeSpawner>("TimeSpawner").cooldown = 1;
		Play.Find<QuantitySpawner>("QuantitySpawner").cooldown = 0.5f;
		Play.Wait(3);
		Assert.Equal(2, Play.Count("Tank(Clone)"));
		GameObject jet = GameObject.Find("Jet(Clone)");
		Assert.Contains(jet.transform.localScale.x, new[] { 0.45f, 0.55f });
		Assert.Equal(jet.transform.localScale.x == 0.45f ? 2 : -2, jet.transform.position.z);

		// Once the player is dead the scroll stops and no more jets appear over 2 s.
		PlayerControl.playerState = PlayerState.Dead;
		Host.Step(Program.Frame);
		int jets = Play.Count("Jet(Clone)");
		Play.Wait(2);
		Assert.Equal(0f, GlobalSettings.scrollSpeed);
		Assert.Equal(jets, Play.Count("Jet(Clone)"));
	}

	[Fact]
	public void SceneryScrollsWrapsAndBobs()
	{
		Play.LoadEmptyLevel();
		GameObject road = GameObject.Find("Road"), background = GameObject.Find("BackgroundBuilding");
		float roadX = road.transform.position.x, backgroundX = background.transform.position.x;
		// In 1 s the road moves 2 units, the scroll speed, and the background 1, half as far; the
		// cloud bobs as 0.3·sin(t).
		Play.Wait(1);
		Assert.Equal(roadX - 2, road.transform.position.x, 1);
		Assert.Equal(backgroundX - 1, background.transform.position.x, 1);
		Assert.Equal(Mathf.Sin(Time.time) * 0.3f, GameObject.Find("Cloud").transform.localPosition.y, 3);

		// Placed at x -29.99, the road moves about 0.2 further left in 0.1 s and is destroyed by
		// then.
		road.transform.position = new Vector3(-29.99f, road.transform.position.y, 0);
		Play.Wait(0.1f);
		Assert.False(road);

		// Past x -20 the background wraps to x 20 at height 2, and with 1500 travelled it takes
		// Skyline2 or Skyline3.
		GlobalSettings.totalDistanceTravelled = 1500;
		background.transform.position = new Vector3(-20.01f, 1, 0);
		Host.Step(Program.Frame);
		Assert.Equal(20, background.transform.position.x, 0);
		Assert.Equal(2, background.transform.position.y);
		Assert.Contains(background.GetComponent<SpriteRenderer>().sprite.name, new[] { "Skyline2", "Skyline3" });
	}

	[Fact]
	public void GesturesOnThePlayerDuckBlockRunAndJump()
	{
		Play.LoadEmptyLevel();
		// A drag of 100 px down from the player's screen point over three frames ducks, stopping
		// the scroll for about 1.1 s.
		Vector2 p = Play.ScreenPoint(Play.Player);
		Host.Press(p);
		Host.Step(Program.Frame);
		Host.Move(p - new Vector2(0, 100));
		Host.Step(Program.Frame);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(PlayerState.Ducking, PlayerControl.playerState);
		Assert.Equal("Duck", Play.Player.GetComponent<Animator>().currentState);
		Assert.Equal(0f, GlobalSettings.scrollSpeed);
		Play.Wait(1.1f);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);
		Assert.Equal(2f, GlobalSettings.scrollSpeed);

		// Holding on the player for 0.6 s blocks and makes it invincible until release.
		Host.Press(p);
		Play.Wait(0.6f);
		Assert.Equal(PlayerState.Blocking, PlayerControl.playerState);
		Assert.True(Play.PlayerHealth.invincible);
		Assert.Equal(0f, GlobalSettings.scrollSpeed);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);
		Assert.False(Play.PlayerHealth.invincible);

		Play.Wait(0.5f);
		// A click then a press and release on the player is a double tap that runs at scroll speed
		// 4 for about 3.1 s.
		Play.Click(p);
		Host.Press(p);
		Host.Step(Program.Frame);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(PlayerState.Running, PlayerControl.playerState);
		Assert.Equal(4f, GlobalSettings.scrollSpeed);
		Play.Wait(3.1f);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);

		// From the scene's load, frames of 1/30 s hold one, two and two physics steps of 0.02 s in
		// turn: the jump comes in a frame of one step, after which the ground ray looks again.
		while (System.Math.Round(Time.time * 30) % 3 != 0) Host.Step(Program.Frame);
		PlayerControl control = Play.Player.GetComponent<PlayerControl>();
		Assert.True(control.grounded);
		float stood = Play.Player.transform.position.y, top = 0;
		Play.Player.SendMessage("Jump");
		// 90 frames are 3 s: the peak must be at least 48 px above the landing point on screen,
		// and the player must land grounded within 0.5 of where it stood.
		for (int i = 0; i < 90; i++)
		{
			Host.Step(Program.Frame);
			top = System.Math.Max(top, Play.ScreenPoint(Play.Player).y);
		}
		Assert.InRange(top, Play.ScreenPoint(Play.Player).y + 48, Screen.height);
		Assert.True(control.grounded);
		Assert.InRange(Play.Player.transform.position.y, stood - 0.5f, stood + 0.5f);
	}

	[Fact]
	public void TapsSmashBuildingsForPointsKillsAndEnergy()
	{
		Play.LoadEmptyLevel();
		// A tapped small building is punched: dead, Dead animation, collider off and one Crumble;
		// it is gone 1 s later, giving 15 points, 12.5 energy and one kill.
		GameObject small = Play.Spawn(0, 1);
		Play.Tap(Play.WaitFor("AttackEvent(Clone)", 1));
		Assert.Equal(PlayerState.Attacking, PlayerControl.playerState);
		Assert.Equal("Punch", Play.Player.GetComponent<Animator>().currentState);
		Play.Wait(0.6f);
		Assert.True(small.GetComponent<HealthAndShield>().dead);
		Assert.Equal("Dead", small.GetComponent<Animator>().currentState);
		Assert.False(small.GetComponent<Collider2D>().enabled);
		Assert.Equal(1, Play.Count("Crumble(Clone)"));
		Play.Wait(1);
		Assert.False(small);
		Assert.Equal(15, Points);
		Assert.Equal(12.5f, Play.Player.GetComponent<PlayerControl>().energy);
		Assert.Equal(1, PlayerData.GetCurrentKills());

		GameObject medium = Play.Spawn(1, 1);
		// The medium building needs two taps: after the first the player still walks, the second
		// headbutts, and the building is gone 1.6 s later.
		GameObject attackEvent = Play.WaitFor("AttackEvent(Clone)", 1);
		Play.Wait(0.5f);
		Play.Tap(attackEvent);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);
		Play.Tap(attackEvent);
		Assert.Equal("Headbutt", Play.Player.GetComponent<Animator>().currentState);
		Play.Wait(1.6f);
		Assert.False(medium);

		Play.PlayerHealth.AddDamage(80);
		GameObject powerLine = Play.Spawn(2, 1);
		attackEvent = Play.WaitFor("AttackEvent(Clone)", 1);
		// The power line takes three taps and falls to the claw.
		Play.Tap(attackEvent);
		Play.Tap(attackEvent);
		Play.Tap(attackEvent);
		Assert.Equal("Claw", Play.Player.GetComponent<Animator>().currentState);
		Play.Wait(0.5f);
		Assert.True(powerLine.GetComponent<HealthAndShield>().dead);
		Assert.Equal(80f, Play.PlayerHealth.currentHealth);
	}

	[Fact]
	public void RunningIntoBuildingsHurtsHoldsAndResetsTheCombo()
	{
		Play.LoadEmptyLevel();
		PlayerScore score = Play.Player.GetComponent<PlayerScore>();
		// AddPoints comes first, so the multiplier of 0 asserted afterwards shows the collision's
		// reset.
		score.AddPoints(1);
		// Walking into a small building costs 20 shield, 50 to 30, and kills it; a power line
		// costs 20 more, leaving 10 shield and full health.
		GameObject small = Play.Spawn(0, -2.5f);
		Play.Wait(0.2f);
		Assert.Equal(30f, Play.PlayerHealth.currentShield);
		Assert.True(small.GetComponent<HealthAndShield>().dead);
		Assert.Equal(0, score.multiplier);

		GameObject powerLine = Play.Spawn(2, -2.5f);
		Play.Wait(0.2f);
		Assert.Equal(10f, Play.PlayerHealth.currentShield);
		Assert.True(powerLine.GetComponent<HealthAndShield>().dead);
		Assert.Equal(100f, Play.PlayerHealth.currentHealth);
		Play.Wait(1);

		// A medium building holds the player: Colliding with no scroll, with player health near 90
		// and the building's near 19 after 1 s; 20 damage kills the building and the player's
		// health then stays put.
		GameObject medium = Play.Spawn(1, -2.5f);
		Play.Wait(1);
		Assert.Equal(PlayerState.Colliding, PlayerControl.playerState);
		Assert.Equal(0f, GlobalSettings.scrollSpeed);
		Assert.InRange(Play.PlayerHealth.currentHealth, 88f, 92f);
		Assert.InRange(medium.GetComponent<HealthAndShield>().currentHealth, 18.9f, 19.1f);
		medium.SendMessage("AddDamage", 20);
		float health = Play.PlayerHealth.currentHealth;
		Play.Wait(0.5f);
		Assert.Equal(health, Play.PlayerHealth.currentHealth);
	}

	[Fact]
	public void EnemiesAreStompedJumpedAndExplodeOnContact()
	{
		Play.LoadEmptyLevel();
		// A tapped tank is stomped: dead within 0.6 s with one explosion and 5 points, and gone 1
		// s later.
		GameObject tank = Play.Spawn(3, 1);
		Play.Tap(Play.WaitFor("AttackEvent(Clone)", 1));
		Assert.Equal(PlayerState.Stomping, PlayerControl.playerState);
		Play.Wait(0.6f);
		Assert.True(tank.GetComponent<HealthAndShield>().dead);
		Assert.Equal(1, Play.Count("Explosion(Clone)"));
		Assert.Equal(5, Points);
		Play.Wait(1);
		Assert.False(tank);

		GameObject heli = Play.Spawn(4, 3);
		// A tapped heli is jumped at and dies within 0.2 s for 10 more points, 15 in all.
		Play.Tap(Play.WaitFor("AttackEvent(Clone)", 1));
		Assert.Equal(PlayerState.Jumping, PlayerControl.playerState);
		Play.Wait(0.2f);
		Assert.True(heli.GetComponent<HealthAndShield>().dead);
		Assert.Equal(15, Points);

		// A heli spawned at -1 has speedPercent -1 and its trail off; moved to (15, 3) it flies at
		// 0.5 with its trail on.
		heli = Play.Spawn(4, -1);
		Play.Wait(0.2f);
		Assert.Equal(-1f, heli.GetComponent<Heli>().speedPercent);
		Assert.False(heli.GetComponentInChildren<TrailRenderer>().enabled);
		heli.transform.position = new Vector3(15, 3, 0);
		Play.Wait(0.2f);
		Assert.Equal(0.5f, heli.GetComponent<Heli>().speedPercent);
		Assert.True(heli.GetComponentInChildren<TrailRenderer>().enabled);

		Play.Wait(2.5f);
		int points = Points;
		// A tank spawned at -4 has its collider off within 0.1 s, scores nothing and is gone 1 s
		// later.
		tank = Play.Spawn(3, -4);
		Play.Wait(0.1f);
		Assert.False(tank.GetComponent<Collider2D>().enabled);
		Assert.Equal(points, Points);
		Play.Wait(1);
		Assert.False(tank);

		// A jet brings one JetSound and is gone within 6 s.
		GameObject jet = Play.Spawn(7, 9);
		Play.Wait(0.2f);
		Assert.Equal(1, Play.Count("JetSound(Clone)"));
		Play.Wait(6);
		Assert.False(jet);
	}
}
