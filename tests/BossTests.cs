/*
 * Drives boss fights and the tutorial through whole frames and simulated taps, clicks, presses and
 * drags, then asserts on what the scenes and the static game classes expose. A boss is reached
 * either by LoadBoss, which loads a level, switches to its boss scene and forces
 * PlayerState.AtBoss, or, in the tutorial, by tapping the boss trigger and waiting out the fade.
 * Time.timeScale and PlayerControl.playerState are static, so each test reads them right after the
 * step that should change them.
 */
using UnityEngine;
using Xunit;

public class BossTests
{

	// A boss scene is played after its level, which hands on the Play.Player.
	static void LoadBoss(string level)
	{
		Play.Load(level);
		Application.LoadLevel(level + " Boss");
		Host.Step(Program.Frame);
		Host.Step(Program.Frame);
		// Set by hand in place of tapping the boss trigger, which CombatTests shows sets this same
		// state.
		PlayerControl.playerState = PlayerState.AtBoss;
	}

	[Fact]
	public void DefendingBlocksTheBlowAndTheCounterPunchesTheBoss()
	{
		LoadBoss("Dublin");
		HealthAndShield player = Play.PlayerHealth, boss = GameObject.Find("Boss").GetComponent<HealthAndShield>();
		// The defend event comes at 4 s; the cooldown drawn then is shorter, and the blow still waits.
		Play.Find<BossFight>("Boss").attackCooldown = 8;
		Play.Wait(1.1f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("VertHealth").Length);
		AttackEvent defend = Play.WaitFor("AttackEvent(Clone)", 5).GetComponent<AttackEvent>();
		Assert.Equal(AttackType.Defend, defend.attackType);
		// 150 is the player's full health plus shield, the total CombatTests starts from, so any
		// blow that lands would show here.
		Assert.Equal(150f, player.currentHealth + player.currentShield);
		// After the tapped defend the boss is in Punch or Tail on the next frame, yet the total
		// stays 150 while the invincible flag is false, so the block does not come from
		// invincibility.
		Play.Tap(defend.gameObject);
		Host.Step(Program.Frame);
		Assert.Contains(Play.Find<Animator>("Boss").currentState, new[] { "Punch", "Tail" });
		Assert.Equal(150f, player.currentHealth + player.currentShield);
		Assert.False(player.invincible);

		// The counter lesson follows within 2 s of the defend.
		AttackEvent counter = Play.WaitFor("AttackEvent(Clone)", 2).GetComponent<AttackEvent>();
		Assert.Equal(AttackType.Counter, counter.attackType);
		// With 20 health and no shield a single tapped counter kills the boss: it plays Damage,
		// and 0.5 s later the boss and both bars are gone and the splash is up.
		boss.currentHealth = 20;
		boss.currentShield = 0;
		Play.Tap(counter.gameObject);
		Assert.Equal("Damage", Play.Find<Animator>("Boss").currentState);
		Play.Wait(0.5f);
		// Find gives null once the boss is gone, and the GameObject's bool conversion turns that
		// into false.
		Assert.False(GameObject.Find("Boss"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("VertHealth"));
		Assert.NotNull(GameObject.Find("VictorySplash"));
	}

	[Fact]
	public void VictorySplashShowsScoresAndMovesOn()
	{
		LoadBoss("Dublin");
		// The stored DublinScore of 300, the current score 120 and the kills 4 are all different,
		// so each label is checked against its own source.
		PlayerPrefs.SetInt("DublinScore", 300);
		PlayerData.SetCurrentLevelScore(120);
		PlayerData.SetCurrentKills(4);
		// Sending Die skips the fight; one frame later the splash's texts are filled.
		GameObject.Find("Boss").SendMessage("Die");
		Host.Step(Program.Frame);
		Assert.Equal("300", Play.Find<GUIText>("FinalScore").text);
		Assert.Equal("120", Play.Find<GUIText>("Score").text);
		Assert.Equal("4", Play.Find<GUIText>("Kills").text);
		// Clicking Continue swaps in its hover texture; the credits scene follows within 1.5 s,
		// with the player object gone by then.
		Play.ClickText("Continue");
		Assert.Equal("ContinueHover", Play.Find<GUITexture>("Continue").texture.name);
		Play.Wait(1.5f);
		Assert.Equal("Credits", Application.loadedLevelName);
		Assert.Null(Play.Player);
		Play.ClickText("MenuButton");
		Host.Step(Program.Frame);
		Assert.Equal("Menu", Application.loadedLevelName);

		// A second round takes the Quit path instead, which also returns to the menu without a
		// player.
		LoadBoss("Dublin");
		GameObject.Find("Boss").SendMessage("Die");
		Host.Step(Program.Frame);
		Play.ClickText("Quit");
		Host.Step(Program.Frame);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Null(Play.Player);
	}

	[Fact]
	public void TutorialLessonsWaitForTheirGestures()
	{
		// The scene starts with time stopped; 2.1 s later it runs, and 1.5 s after that it stops
		// again until the button with empty text is clicked, which also removes Welcome.
		Play.Load("Tutorial");
		Assert.Equal(0f, Time.timeScale);
		Play.Wait(2.1f);
		Assert.Equal(1f, Time.timeScale);
		Play.Wait(1.5f);
		Assert.Equal(0f, Time.timeScale);
		Play.ClickButton("");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("Welcome"));

		// Each lesson stops time on the frame after it appears; the one-tap lesson shows OneTap
		// and an opaque hand, and the tap both restarts time and hides the hand.
		TutorialAttackEvent lesson = Play.WaitFor("AttackEvent(Clone)").GetComponent<TutorialAttackEvent>();
		Host.Step(Program.Frame);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("OneTap", lesson.style.normal.background.name);
		Assert.Equal(1f, Play.Find<SpriteRenderer>("Hand").color.a);
		Play.Tap(lesson.gameObject);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Play.Find<SpriteRenderer>("Hand").color.a);

		// The tank is moved to x 5 so its shot comes within 1 s; 0.2 s after the bullet appears
		// time stops with the hold animation, and a press at (400, 100) held one frame and
		// released restarts it before the tank is moved to x 60, out of the way.
		GameObject.Find("TutTank").transform.position = new Vector3(5, -0.5f, 0);
		Play.WaitFor("TutorialBullet(Clone)", 1);
		Play.Wait(0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(AnimationType.Hold, Hand.anim);
		Host.Press(new Vector2(400, 100));
		Host.Step(Program.Frame);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(1f, Time.timeScale);
		GameObject.Find("TutTank").transform.position = new Vector3(60, -0.5f, 0);

		// The jet brought to (9, 3.5) starts the swipe lesson, answered by a downward drag from y
		// 300 to y 150 over three frames.
		GameObject.Find("Jet").transform.position = new Vector3(9, 3.5f, 0);
		Play.Wait(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(AnimationType.Swipe, Hand.anim);
		Host.Press(new Vector2(400, 300));
		Host.Step(Program.Frame);
		Host.Move(new Vector2(400, 150));
		Host.Step(Program.Frame);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.Equal(1f, Time.timeScale);

		// The trigger moved to x -3 starts the double-tap lesson; two clicks at one point restart
		// time, remove the trigger and leave the TutorialSpawner in place.
		GameObject.Find("DoubleTapTrigger").transform.position = new Vector3(-3, 0, 0);
		Play.Wait(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Play.Click(new Vector2(400, 100));
		Play.Click(new Vector2(400, 100));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("TutorialSpawner"));
		Assert.Null(GameObject.Find("DoubleTapTrigger"));

		// What the spawner makes is smashed by a tap, with no lesson.
		Play.Find<TimeSpawner>("TutorialSpawner").cooldown = 0.1f;
		GameObject spawned = Play.WaitFor("Small Building(Clone)", 1);
		// Moved to (1, 0.5), the building runs two frames with no pause; its AttackEvent child is
		// tapped and the building is dead 0.5 s later.
		spawned.transform.position = new Vector3(1, 0.5f, 0);
		Host.Step(Program.Frame);
		Host.Step(Program.Frame);
		Assert.Equal(1f, Time.timeScale);
		Play.Tap(spawned.GetComponentInChildren<AttackEvent>().gameObject);
		Play.Wait(0.5f);
		Assert.True(spawned.GetComponent<HealthAndShield>().dead);

		// ActiveateObject activates the listed objects, so the inactive target is active after one
		// frame.
		GameObject target = new GameObject("Target");
		target.SetActive(false);
		new GameObject("Activator").AddComponent<ActiveateObject>().objsToActivate = new[] { target };
		Host.Step(Program.Frame);
		Assert.True(target.activeSelf);
	}

	[Fact]
	public void TutorialBossTriggerLeadsToTheTutorialBoss()
	{
		Play.Load("Tutorial");
		Play.Wait(2.1f);
		// Eight gifts of 12.5 fill the 100 energy the beam needs, so the next frame stops time for
		// the beam-ready lesson.
		for (int i = 0; i < 8; i++) Play.Player.SendMessage("AddEnergy", 12.5f);
		Host.Step(Program.Frame);
		Assert.Equal(0f, Time.timeScale);
		Play.ClickButton("Beam ready");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("BeamReadyTrigger"));
		// BossAhead at x -3 brings up the sign lesson; once its message is dismissed, tapping the
		// trigger fades out and 1.5 s later loads Tutorial Boss.
		GameObject.Find("BossAhead").transform.position = new Vector3(-3, 0, 0);
		Play.Wait(0.2f);
		GameObject trigger = GameObject.Find("TutorialBosstrigger");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Drew("Tap the boss sign"));
		Play.ClickButton("");
		Play.Tap(trigger);
		Assert.Equal(FadeState.FadingOut, ScreenFader.fadeState);
		Play.Wait(1.5f);
		Assert.Equal("Tutorial Boss", Application.loadedLevelName);

		// The tutorial boss is prepared as LoadBoss does: levels set up and the state forced to
		// AtBoss.
		PlayerData.SetUpLevels();
		PlayerControl.playerState = PlayerState.AtBoss;
		TutorialAttackEvent defend = Play.WaitFor("AttackEvent(Clone)").GetComponent<TutorialAttackEvent>();
		Host.Step(Program.Frame);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("DefendTap", defend.style.normal.background.name);
		Play.Tap(defend.gameObject);
		Assert.Equal(1f, Time.timeScale);
		// Level 2 stays locked until the boss is beaten, which the loop below brings about.
		Assert.False(PlayerData.CheckLevelUnlocked(2));

		// Every lesson is tapped and the fight is won. After a counter's claw the boss draws its
		// shortest cooldown, so the next defend lesson comes 0.5 s on.
		BossFight fight = Play.Find<BossFight>("Boss");
		bool clawed = false;
		// The loop ends when the boss is gone or after 3000 passes, and the asserts after it tell
		// which; each pass taps a lesson if one is up and otherwise runs one frame.
		for (int i = 0; i < 3000 && GameObject.Find("Boss"); i++)
		{
			GameObject lesson = GameObject.Find("AttackEvent(Clone)");
			if (lesson) Play.Tap(lesson);
			else Host.Step(Program.Frame);
			// attackCooldown is set again on every pass while the player stays in Claw, not just
			// once.
			if (Play.Find<Animator>("Player").currentState != "Claw") continue;
			clawed = true;
			fight.attackCooldown = 1;
		}
		Assert.True(clawed);
		Assert.True(PlayerData.CheckLevelUnlocked(2));
		Assert.NotNull(GameObject.Find("VictorySplash"));
	}
}
