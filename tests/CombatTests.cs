/*
 * Exercises enemy weapons, the player's beam, the health bars, the score and boss-trigger rules
 * and the pause and death menus, mostly in an empty level with enemies placed by Play.Spawn and
 * the player's health and shield read through Total. Spawn's first argument picks the kind: here 3
 * carries a NormalCannon, 5 a SAMBarrel, 6 the plasma beam and 7 a JetMissile. Each assert checks
 * a value at a set moment after a spawn, tap or click, measured in waits and single frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// A fresh player has 150, so each drop below it is damage taken.
	/// </summary>
	static float Total { get { return Play.PlayerHealth.currentHealth + Play.PlayerHealth.currentShield; } }

	[Fact]
	public void GunsAimFireReloadAndStopWithTheirOwner()
	{
		Play.LoadEmptyLevel();
		GameObject tank = Play.Spawn(3, 5);
		NormalCannon cannon = tank.GetComponentInChildren<NormalCannon>();
		// hitChance 1 makes the bullet land, and lerpSpeed 30 turns the gun fast enough to point
		// at about 180 degrees, along -x, within 0.1 s.
		cannon.bullet.GetComponent<Bullet>().hitChance = 1;
		cannon.lerpSpeed = 30;
		Play.Wait(0.1f);
		Assert.Equal(1, Play.Count("Bullet(Clone)"));
		Assert.InRange(cannon.transform.rotation.eulerAngles.z, 175f, 185f);
		Play.Wait(1.2f);
		// One hit costs 5, 150 to 145, the player plays Hit, and by then no bullet is left.
		Assert.Equal(145f, Total);
		Assert.Equal("Hit", Play.Player.GetComponent<Animator>().currentState);
		Assert.Equal(0, Play.Count("Bullet(Clone)"));

		// With hitChance 0 the bullet misses: it is set to z -2 with its collider off, so it flies
		// past.
		cannon.bullet.GetComponent<Bullet>().hitChance = 0;
		Play.Wait(1);
		GameObject missed = GameObject.Find("Bullet(Clone)");
		Assert.Equal(-2f, missed.transform.position.z);
		Assert.False(missed.GetComponent<Collider2D>().enabled);

		// Out of range the cannon holds its fire.
		tank.transform.position += Vector3.right * 20;
		Play.Wait(3.5f);
		Assert.Equal(0, Play.Count("Bullet(Clone)"));
		tank.transform.position -= Vector3.right * 20;
		// A dead tank fires no more, even back in range.
		tank.GetComponent<HealthAndShield>().dead = true;
		Play.Wait(3.5f);
		Assert.Equal(0, Play.Count("Bullet(Clone)"));

		GameObject heli = Play.Spawn(4, 3);
		Play.Wait(2.5f);
		// The counts of live bullets at 2.5, 2.9 and 3.2 s pin the heli's rhythm: three, still
		// three, then four.
		Assert.Equal(3, Play.Count("Bullet(Clone)"));
		Play.Wait(0.4f);
		Assert.Equal(3, Play.Count("Bullet(Clone)"));
		Play.Wait(0.3f);
		Assert.Equal(4, Play.Count("Bullet(Clone)"));
	}

	[Fact]
	public void MissilesAreArmedInTurnOrDroppedNearThePlayer()
	{
		Play.LoadEmptyLevel();
		SAMBarrel barrel = Play.Spawn(5, 5).GetComponentInChildren<SAMBarrel>();
		// After 2.3 s only the first missile is armed and detached, and it moves to lower x; the
		// third arms 2 s later, by which time the player has been hurt.
		Play.Wait(2.3f);
		Assert.True(barrel.missiles[0].armed);
		Assert.Null(barrel.missiles[0].transform.parent);
		Assert.False(barrel.missiles[2].armed);
		float x = barrel.missiles[0].transform.position.x;
		Play.Wait(0.1f);
		Assert.True(barrel.missiles[0].transform.position.x < x);
		Play.Wait(2);
		Assert.True(barrel.missiles[2].armed);
		Assert.True(Total < 150);

		Play.LoadEmptyLevel();
		GameObject jet = Play.Spawn(7, 9);
		JetMissile missile = jet.GetComponentInChildren<JetMissile>();
		// The jet's missile drops free within 1 s: no parent, no joint, the firing sprite and a
		// velocity towards lower x.
		Play.Wait(1);
		Assert.Null(missile.transform.parent);
		Assert.Null(missile.GetComponent<DistanceJoint2D>());
		Assert.Equal("MissileFiring", missile.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(missile.rigidbody2D.velocity.x < 0);
	}

	[Fact]
	public void PlasmaBeamTurnsOnAndOffAndSlowsAndHurtsThePlayer()
	{
		Play.LoadEmptyLevel();
		GameObject turret = Play.Spawn(6, 5);
		// Within 0.2 s the beam slows the state, the animator and the scroll to 0.5 and costs 13
		// of the 150; it goes off after 1 s, restoring Walking and speed 1, and returns 2.2 s
		// later.
		Play.Wait(0.2f);
		GameObject beam = GameObject.Find("PlasmaBeam(Clone)");
		Assert.NotNull(beam);
		Assert.Equal(PlayerState.Slowed, PlayerControl.playerState);
		Assert.Equal(0.5f, Play.Player.GetComponent<Animator>().speed);
		Assert.Equal(0.5f, GlobalSettings.scrollSpeed);
		Assert.Equal(137f, Total);
		Play.Wait(1);
		Assert.False(beam.activeSelf);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);
		Assert.Equal(1f, Play.Player.GetComponent<Animator>().speed);
		Play.Wait(2.2f);
		Assert.True(beam.activeSelf);

		// Out of range a firing beam finishes its clip and does not come back.
		turret.transform.position += Vector3.right * 20;
		Play.Wait(1);
		Assert.False(beam.activeSelf);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);
		Play.Wait(3);
		Assert.False(beam.activeSelf);
	}

	[Fact]
	public void FullEnergyChargesAndFiresThePlayerBeam()
	{
		Play.LoadEmptyLevel();
		PlayerHealthGUI bars = Play.Find<PlayerHealthGUI>("PlayerHealthGUI");
		// Eight gifts of 12.5 reach 100 energy and show the full Beam4 icon.
		for (int i = 0; i < 8; i++) Play.Player.SendMessage("AddEnergy", 12.5f);
		Assert.Equal(100f, Play.Player.GetComponent<PlayerControl>().energy);
		Assert.Equal("Beam4", bars.beamIconStyle.normal.background.name);

		GameObject tank = Play.Spawn(3, 4);
		// The button with empty text starts charging and empties the icon; with the pointer on the
		// tank the beam fires within 1 s, spends all energy and kills the tank in 0.3 s for more
		// than 5 points.
		Play.ClickButton("");
		Assert.Equal(PlayerState.Charging, PlayerControl.playerState);
		Assert.Equal("Beam0", bars.beamIconStyle.normal.background.name);
		Host.Move(Play.ScreenPoint(tank));
		Play.Wait(1);
		GameObject beam = GameObject.Find("PlayerBeam(Clone)");
		Assert.NotNull(beam);
		Assert.Equal(PlayerState.Beaming, PlayerControl.playerState);
		Assert.Equal(0f, Play.Player.GetComponent<PlayerControl>().energy);
		Play.Wait(0.3f);
		Assert.True(tank.GetComponent<HealthAndShield>().dead);
		Assert.True(Play.Player.GetComponent<PlayerScore>().points > 5);
		// Aimed at nothing, the beam ends 50 units from its launcher along the aim.
		Host.Move(Camera.main.WorldToScreenPoint(beam.transform.position + new Vector3(4, 2, 0)));
		Play.Wait(0.1f);
		Vector3 reach = GameObject.Find("PlayerBeam(Clone)/BeamEnd(Clone)").transform.position - beam.transform.position;
		Assert.InRange(reach.magnitude, 49.9f, 50.1f);
		Assert.InRange(Mathf.Atan2(reach.y, reach.x) * Mathf.Rad2Deg, 24f, 29f);
		// The beam is gone 2 s later and the player walks again.
		Play.Wait(2);
		Assert.False(beam);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);
	}

	[Fact]
	public void HealthBarsFollowTheValues()
	{
		Play.LoadEmptyLevel();
		Play.PlayerHealth.AddDamage(30);
		Play.Wait(0.1f);
		// Both bars are 240 px when full: after 30 damage the shield's 20 of 50 gives 96 and the
		// health's 100 of 100 gives 240; after 60 more, 60 of 100 health gives 144 and the spent
		// shield 0.
		float[] widths = Host.gui.Where(g => g.kind == "Box").Select(g => g.rect.width).ToArray();
		Assert.Contains(240f, widths, new Near());
		Assert.Contains(96f, widths, new Near());
		Play.PlayerHealth.AddDamage(60);
		Play.Wait(0.1f);
		widths = Host.gui.Where(g => g.kind == "Box").Select(g => g.rect.width).ToArray();
		Assert.Contains(144f, widths, new Near());
		Assert.Contains(0f, widths);
	}

	[Fact]
	public void ScoreShowsAndDifficultyOpensTheBossTrigger()
	{
		Play.LoadEmptyLevel();
		PlayerScore score = Play.Player.GetComponent<PlayerScore>();
		// 50 points are drawn, the Dublin rating is 0 and the trigger hides within 5.1 s; 100 more
		// lift the rating to 1, and tapping the trigger then sets AtBoss and fades to Dublin Boss.
		score.AddPoints(50);
		Host.Step(Program.Frame);
		Assert.True(Play.Drew("50"));
		Assert.Equal(0, PlayerPrefs.GetInt("DublinRating", -1));
		GameObject trigger = GameObject.Find("BossTrigger");
		Assert.NotNull(trigger);
		Play.Wait(5.1f);
		Assert.False(trigger.activeSelf);

		score.AddPoints(100);
		Host.Step(Program.Frame);
		Assert.Equal(1, PlayerData.GetLevelNukeRating("Dublin"));
		Play.Tap(trigger);
		Assert.Equal(PlayerState.AtBoss, PlayerControl.playerState);
		Assert.Equal(FadeState.FadingOut, ScreenFader.fadeState);
		Play.Wait(1.5f);
		Assert.Equal("Dublin Boss", Application.loadedLevelName);
		// The level score of 150 is saved as DublinScore and kept as the current score, the player
		// crosses into the boss scene and the score is no longer drawn.
		Assert.Equal(150, PlayerPrefs.GetInt("DublinScore"));
		Assert.Equal(150, PlayerData.GetCurrentLevelScore());
		Assert.NotNull(Play.Player);
		Assert.False(Play.Drew("150"));

		// Past the last threshold the trigger still hides.
		Play.LoadEmptyLevel();
		Play.Player.GetComponent<PlayerScore>().AddPoints(300);
		trigger = Play.WaitFor("BossTrigger", 0.2f);
		Play.Wait(5.1f);
		Assert.False(trigger.activeSelf);
	}

	[Fact]
	public void PauseMenuStopsTimeUnlessThePlayerIsDead()
	{
		Play.LoadEmptyLevel();
		PauseMenu pause = Play.Find<PauseMenu>("PauseListener");
		// Pressing Quit opens the pause menu and stops time; Resume closes it and restarts time.
		Play.Button("Quit");
		Assert.True(pause.enabled);
		Assert.Equal(0f, Time.timeScale);
		Play.ClickButton("Resume");
		Assert.False(pause.enabled);
		Assert.Equal(1f, Time.timeScale);

		// An application pause opens the menu too; quitting from it goes to Menu, destroys the
		// player and resets the rating of 2 set just before to 0.
		PlayerData.SetLevelNukeRating(2);
		Host.PauseApplication();
		Host.Step(Program.Frame);
		Assert.True(pause.enabled);
		GameObject player = Play.Player;
		Play.ClickButton("Quit");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(player);
		Assert.Equal(0, PlayerData.GetLevelNukeRating("Dublin"));

		Play.LoadEmptyLevel();
		// Once the player is dead neither the Quit button nor an application pause opens the menu.
		Play.PlayerHealth.AddDamage(1000);
		Host.Step(Program.Frame);
		Host.PressButton("Quit");
		Host.PauseApplication();
		Host.Step(Program.Frame);
		Assert.False(Play.Find<PauseMenu>("PauseListener").enabled);
	}

	[Fact]
	public void DeathStopsThePlayerAndItsMenuRetriesOrQuits()
	{
		Play.LoadEmptyLevel();
		GameObject player = Play.Player;
		// 1000 damage kills at once: Dead, the Kill animation and no scroll, with the death menu
		// enabled one frame later.
		Play.PlayerHealth.AddDamage(1000);
		Host.Step(Program.Frame);
		Assert.Equal(PlayerState.Dead, PlayerControl.playerState);
		Assert.Equal("Kill", player.GetComponent<Animator>().currentState);
		Assert.Equal(0f, GlobalSettings.scrollSpeed);
		Host.Step(Program.Frame);
		Assert.True(Play.Find<DeathMenu>("DeathListener").enabled);
		// Retry reloads Dublin with a new player in Walking; a second death and then Quit go to
		// Menu.
		Play.ClickButton("Retry");
		Assert.Equal("Dublin", Application.loadedLevelName);
		Assert.False(player);
		Assert.NotNull(Play.Player);
		Assert.Equal(PlayerState.Walking, PlayerControl.playerState);

		Play.PlayerHealth.AddDamage(1000);
		Play.Wait(0.1f);
		Play.ClickButton("Quit");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Floats within 0.01 count as equal; GetHashCode gives 0 for every value so that near values,
	/// which must hash alike, always do.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.01f; }
		public int GetHashCode(float f) { return 0; }
	}
}
