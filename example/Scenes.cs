// The example's scenes (shared/scenes.md), registered in build order. Each is a plain builder that
// makes the objects the game's scripts look up and joins them (names, tags, layers, fields,
// prefabs), with blank placeholders for art and sound, on an 800 x 480 screen.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// A non-zero level count means the scenes are already registered; returning here keeps a
		// second call from adding them again.
		if (Application.levelCount > 0) return;
		Host.RegisterScene("Menu", Menu);
		Host.RegisterScene("Tutorial", Tutorial);
		// The lambdas let one Boss builder serve both boss scenes, each with its own tutorial flag
		// and next level index.
		Host.RegisterScene("Tutorial Boss", () => Boss(true, 2));
		Host.RegisterScene("Dublin", Dublin);
		Host.RegisterScene("Dublin Boss", () => Boss(false, 3));
		Host.RegisterScene("Credits", Credits);
	}

	static void Menu()
	{
		Basics(0);
		// LoadingCheck gets the loading picture, which is built as a child of the check's own
		// object.
		GameObject check = Make("LoadingCheck", 0, 0);
		GameObject loading = Gui("Loading", 300, 200, 200, 80, check);
		Add<LoadingCheck>(check).loading = loading;
		// The map's own loading picture: a menu loaded again drops its LoadingCheck, picture and all,
		// for the one kept from the first load.
		GameObject mapLoading = Gui("MapLoading", 300, 200, 200, 80, null);
		mapLoading.SetActive(false);
		GameObject music = Make("BackingTrack", 0, 0);
		Add<AudioSource>(music);
		Add<BackingTrack>(music);
		// One button-sound prefab is shared by MenuCommander, MainMenu and both map buttons.
		GameObject buttonSound = Sound("ButtonSound");

		GameObject commanderObject = Make("MenuCommander", 0, 0);
		MenuCommander commander = Add<MenuCommander>(commanderObject);
		MainMenu mainMenu = Add<MainMenu>(commanderObject);

		GameObject menu = Make("MenuInterface", 0, 0);
		string[] labels = { "Play", "Options", "Credits", "High Scores", "Levels" };
		string[] messages = { "ShowMap", "ShowOptions", "ShowCredits", "ShowHighScores", "ShowLevels" };
		// The buttons stack downward 60 px apart from y 320: Play at 320, Options 260, Credits
		// 200, High Scores 140, Levels 80. Each button's name also names its texture and its hover
		// texture.
		for (int i = 0; i < labels.Length; i++)
			AddMenuButton(labels[i], messages[i], 320 - 60 * i, menu, commanderObject);

		GameObject options = Make("OptionsScreen", 0, 0);
		// The toggles have no hover texture: MainMenuButton would put back the texture it saved at
		// Start over the one MenuCommander gives them.
		AddMenuButton("MUSICTOGGLE", "ToggleMusic", 300, options, commanderObject).hoverTexture = null;
		AddMenuButton("SFXTOGGLE", "ToggleSFX", 220, options, commanderObject).hoverTexture = null;
		// The back button takes the menu interface as the screen to return to.
		AddBackButton(options, menu);

		GameObject credits = Make("CreditsScreen", 0, 0);
		AddBackButton(credits, menu);

		GameObject scores = Make("HighScoresScreen", 0, 0);
		string[] levels = { "Tutorial", "Dublin" };
		// There is one row per level, 80 px apart (Tutorial at y 300, Dublin at 220): a score text
		// starting at "0" and a rating icon whose picture sits at x 420 on the same row.
		for (int i = 0; i < levels.Length; i++)
		{
			Add<HighScore>(Gui(levels[i] + "Score", 300, 300 - 80 * i, 100, 40, scores, "0")).levelName = levels[i];
			VictoryIcon icon = Add<VictoryIcon>(Make(levels[i] + "Rating", 0, 0, scores));
			icon.levelName = levels[i];
			icon.requirement = 1;
			icon.filled = Blank<Texture>("Filled");
			icon.empty = Blank<Texture>("Empty");
			Gui("Icon", 420, 300 - 80 * i, 40, 40, icon.gameObject);
		}
		AddBackButton(scores, menu);

		GameObject quit = Make("QuitScreen", 0, 0);
		Add<CloseApplication>(Gui("Yes", 250, 200, 100, 40, quit, "Yes"));
		// Decline gets the menu interface; CloseApplication needs no references.
		Add<Decline>(Gui("No", 450, 200, 100, 40, quit, "No")).mainMenu = menu;

		GameObject map = Make("WorldMap", 0, 0);
		Add<WorldMap>(map).menu = mainMenu;
		GameObject roar = Sound("Roar");
		// The map buttons carry level IDs 1 and 2 and share the roar, the click sound and the
		// map's own loading picture.
		AddMapButton(map, "Tutorial", 1, 200, 200, roar, buttonSound, mapLoading);
		AddMapButton(map, "Dublin", 2, 500, 260, roar, buttonSound, mapLoading);
		GameObject compass = Make("Compass", 0, 0, map);
		compass.transform.position = new Vector3(0.9f, 0.8f, 10);
		GameObject needle = Make("Needle", 0, 0, compass);
		Add<SpriteRenderer>(needle);
		Add<Needle>(needle);

		// Every screen is handed to the commander while all of them are still active.
		commander.worldMap = map;
		commander.menuInterface = menu;
		commander.creditsInterface = credits;
		commander.quitInterface = quit;
		commander.highScoreInterface = scores;
		commander.optionsInterface = options;
		commander.buttonSound = buttonSound;
		commander.on = Blank<Texture>("On");
		commander.off = Blank<Texture>("Off");
		mainMenu.worldMap = map;
		mainMenu.buttonSound = buttonSound;
		mainMenu.loadingTex = mapLoading;
		// The level count comes from the same array that builds the high-score rows, so the two
		// stay equal.
		mainMenu.numOfLevels = levels.Length;
		// Only the menu interface stays active, so it is the first screen shown.
		foreach (GameObject screen in new[] { options, credits, scores, quit, map })
			screen.SetActive(false);
	}

	static void Tutorial()
	{
		// Buildings and the tank get the tutorial attack event. The spawner's building further
		// down gets a plain one.
		GameObject attackEvent = AttackEventPrefab(true);
		GameObject player = Level();
		AddHand();
		Message<ProximityMessageTrigger>("Welcome", 0);
		Building<SmallBuilding>("Small Building", 8, attackEvent);
		Building<MediumBuilding>("Medium Building", 16, attackEvent);
		Building<PowerLine>("PowerLines", 24, attackEvent);
		// Enemy places the tank at x 0. It is moved to x 32 here, keeping the tank's height of
		// -0.5.
		GameObject tank = Tank("TutTank", attackEvent, BulletPrefab<TutorialBullet>("TutorialBullet"));
		tank.transform.position = new Vector3(32, -0.5f, 0);

		GameObject spawnerObject = Make("TutorialSpawner", 14, 0);
		TimeSpawner spawner = Add<TimeSpawner>(spawnerObject);
		// The building is made at x 0 and then marked as a prefab. The spawner makes a copy every
		// 6 s once it is active.
		spawner.obj = Prefab(Building<SmallBuilding>("Small Building", 0, AttackEventPrefab(false)));
		spawner.cooldown = 6;
		// The spawner starts inactive. The double-tap trigger at x 40 holds it as its spawner.
		spawnerObject.SetActive(false);
		GameObject doubleTapObject = Make("DoubleTapTrigger", 40, 0);
		Add<Collider2D>(doubleTapObject);
		DoubleTapTrigger doubleTap = Add<DoubleTapTrigger>(doubleTapObject);
		doubleTap.speedPercent = 1;
		doubleTap.target = "Player";
		doubleTap.spawner = spawnerObject;

		Jet<TutorialMissile>(Explosion()).transform.position = new Vector3(56, 3.5f, 0);
		// The trigger gets the PlayerControl straight from the Player that Level returns.
		BeamReadyTrigger beamReady = Add<BeamReadyTrigger>(Make("BeamReadyTrigger", 0, 0));
		beamReady.player = player.GetComponent<PlayerControl>();
		beamReady.message = "Beam ready";

		GameObject hint = Make("Hint", 0, 2);
		Add<SpriteRenderer>(hint);
		Add<PauseDyingObject>(hint).deathTime = 2;
		hint.SetActive(false);
		ActiveateObject activate = Add<ActiveateObject>(Make("ActivateHint", 0, 0));
		activate.objToActiveate = hint;
		// An empty array is given, rather than none, for the list of further objects.
		activate.objsToActivate = new GameObject[0];

		GameObject bossTrigger = Make("TutorialBosstrigger", 3, 2);
		Add<SpriteRenderer>(bossTrigger);
		TutorialBossTrigger trigger = Add<TutorialBossTrigger>(bossTrigger);
		trigger.distanceFromTrigger = 100;
		trigger.message = "Tap the boss sign";
		// The boss sign starts inactive. Its only link is the BossAhead trigger at x 64, whose obj
		// field points at it.
		bossTrigger.SetActive(false);
		Message<EnableObjectTrigger>("BossAhead", 64).obj = bossTrigger;
	}

	static void Dublin()
	{
		GameObject attackEvent = AttackEventPrefab(false);
		Level();
		GameObject bullet = BulletPrefab<Bullet>("Bullet");
		GameObject explosion = Explosion();
		// Each of the eight blocks wraps one item and is a prefab. The generator and the block
		// spawner share this one array.
		GameObject[] blocks =
		{
			Block(Building<SmallBuilding>("Small Building", 0, attackEvent)),
			Block(Building<MediumBuilding>("Medium Building", 0, attackEvent)),
			Block(Building<PowerLine>("PowerLines", 0, attackEvent)),
			Block(Tank("Tank", attackEvent, bullet)),
			Block(Heli(attackEvent, bullet)),
			Block(Sam(explosion)),
			Block(Turret()),
			Block(Jet<JetMissile>(explosion)),
		};

		GameObject generatorObject = Make("LevelGenerator", 0, 0);
		LevelGenerator generator = Add<LevelGenerator>(generatorObject);
		generator.levelLength = 8;
		generator.blocks = blocks;
		generator.endOfLevel = Make("EndOfLevel", 0, 0);
		Add<SpriteRenderer>(generator.endOfLevel);
		// Each Stage adds a LevelProgressData component to the generator's own object. The stages
		// are: up to 0.5 with 0 to 2 random buildings, then 1 with 3 to 7.
		generator.data = new[] { Stage(generatorObject, 0.5f, 0, 2), Stage(generatorObject, 1, 3, 7) };

		GameObject spawnerObject = Make("BlockSpawner", 30, 0);
		BlockSpawner blockSpawner = Add<BlockSpawner>(spawnerObject);
		blockSpawner.blocks = blocks;
		// The spawner's second stage changes only at 1e9, far beyond the first stage's 1500.
		blockSpawner.data = new[] { Stage(spawnerObject, 1500, 0, 3), Stage(spawnerObject, 1e9f, 3, 8) };
		// The jet spawner stands at height 3.5, the jet's own height, and spawns every 12 s. The
		// tank spawner stands at -0.5, the tank's height, every 8 s with at most 2 instances. Each
		// spawns its own prefab, separate from the block copies.
		TimeSpawner jets = Add<TimeSpawner>(Make("TimeSpawner", 20, 3.5f));
		jets.obj = Prefab(Jet<JetMissile>(explosion));
		jets.cooldown = 12;
		QuantitySpawner tanks = Add<QuantitySpawner>(Make("QuantitySpawner", 20, -0.5f));
		tanks.obj = Prefab(Tank("Tank", attackEvent, bullet));
		tanks.cooldown = 8;
		tanks.maxInstances = 2;

		for (int i = 0; i < 2; i++)
		{
			// Two roads at x 0 and 20, both at y -1.8.
			GameObject road = Make("Road", 20 * i, -1.8f);
			Add<SpriteRenderer>(road);
			Add<Road>(road);
		}
		GameObject backgroundObject = Make("BackgroundBuilding", 10, 1);
		Add<SpriteRenderer>(backgroundObject);
		BackgroundBuilding background = Add<BackgroundBuilding>(backgroundObject);
		background.speedPercent = 0.5f;
		background.startX = 20;
		background.endX = -20;
		background.pointsOfChange = new[] { 1000f, 3000f };
		background.sprites = new Sprite[6];
		for (int i = 0; i < 6; i++) background.sprites[i] = Blank<Sprite>("Skyline" + i);
		// The cloud is a child of Sky. Make still sets its world position to (5, 4).
		GameObject cloud = Make("Cloud", 5, 4, Make("Sky", 0, 4));
		Add<SpriteRenderer>(cloud);
		Cloud drift = Add<Cloud>(cloud);
		drift.speedPercent = 0.2f;
		drift.verticalMovementFactor = 0.3f;

		LevelDifficulty difficulty = Add<LevelDifficulty>(Make("LevelDifficulty", 0, 0));
		difficulty.pointRequirements = new[] { 50, 150, 300 };
		difficulty.bossTrigger = Make("BossTrigger", 5, 3);
		Add<SpriteRenderer>(difficulty.bossTrigger);
		Add<BossTrigger>(difficulty.bossTrigger).distanceFromTrigger = 80;
		// The boss sign starts inactive, and LevelDifficulty holds its only reference.
		difficulty.bossTrigger.SetActive(false);
	}

	// A boss scene; the Player comes from the level before.
	static void Boss(bool tutorial, int nextLevelIndex)
	{
		// Here the camera shake is left enabled, unlike in Level. The ground is added so the
		// carried-over Player has something to stand on.
		Add<CameraShake>(Basics(0));
		AddGround();
		GameObject attackEvent = AttackEventPrefab(tutorial);
		if (tutorial) AddHand();
		GameObject boss = Make("Boss", 2, 0);
		Add<SpriteRenderer>(boss);
		Add<Animator>(boss);
		HealthAndShield bossHealth = Add<HealthAndShield>(boss);
		// The boss has 60 health and a 20 shield. The defend event point is 0.5.
		bossHealth.maxHealth = 60;
		bossHealth.maxShield = 20;
		BossFight fight = Add<BossFight>(boss);
		fight.attackEvent = attackEvent;
		fight.nextLevelIndex = nextLevelIndex;
		fight.defendEventPoint = 0.5f;
		// The bars sit at 5% and 90% of the screen width, each found by object name.
		HealthBar("PlayerHealth", "Player", 0.05f);
		HealthBar("BossHealth", "Boss", 0.9f);

		GameObject splash = Make("VictorySplash", 0, 0);
		string[] texts = { "FinalScore", "Score", "Kills" };
		// The three score texts stack 60 px apart from y 340 (340, 280, 220), each starting at
		// "0".
		for (int i = 0; i < texts.Length; i++)
			Add<LevelScore>(Gui(texts[i], 300, 340 - 60 * i, 200, 40, splash, "0"));
		Add<ContineuButton>(Gui("Continue", 250, 60, 120, 50, splash)).hoverTexture = Blank<Texture>("ContinueHover");
		Add<QuitButton>(Gui("Quit", 430, 60, 120, 50, splash)).hoverTexture = Blank<Texture>("QuitHover");
		fight.victorySplash = splash;
		// The splash starts hidden, and the fight holds it.
		splash.SetActive(false);
	}

	static void Credits()
	{
		Basics(0);
		Add<LoadLevelButton>(Gui("MenuButton", 340, 40, 120, 50, null));
		Add<FadeIn>(Gui("Thanks", 200, 240, 400, 60, null)).dampener = 0.5f;
		Add<Flash>(Gui("TapToContinue", 250, 120, 300, 40, null)).factor = 2;
	}

	// What a level holds; returns the Player.
	static GameObject Level()
	{
		// The camera starts half a unit to the right. Its shake starts disabled and its opening
		// pan has factor 1.
		GameObject camera = Basics(0.5f);
		Add<CameraShake>(camera).enabled = false;
		Add<OpeneingPan>(camera).panFactor = 1;

		// The player stands 0.9 over the ground's top, inside PlayerControl's 1-unit ground ray; with
		// mass 2 a jump's first 0.02 s physics step lifts it 0.2, out of the ray, and it rises about
		// 2.8 units before it falls back.
		GameObject player = Make("Player", -4, -0.1f);
		player.tag = "Player";
		// The Player is on layer 8. The ground is on 9, which both beams detect.
		player.layer = 8;
		Add<SpriteRenderer>(player);
		Animator animator = Add<Animator>(player);
		animator.runtimeAnimatorController = new RuntimeAnimatorController { name = "Level" };
		// A chained assignment gives Idle, Punch and Claw the same 0.4 s length in one statement.
		animator.stateLengths["Idle"] = animator.stateLengths["Punch"] = animator.stateLengths["Claw"] = 0.4f;
		Rigidbody2D body = Add<Rigidbody2D>(player);
		body.gravityScale = 0;
		body.mass = 2;
		Add<Collider2D>(player).size = new Vector2(1.5f, 2);
		HealthAndShield health = Add<HealthAndShield>(player);
		health.maxShield = 50;
		health.shieldRegenRate = 5;
		health.shieldRegenCooldown = 3;
		PlayerControl control = Add<PlayerControl>(player);
		// The launcher stands at world (-3, 0.9), which is 1 unit right of and 1 unit above the
		// Player at (-4, -0.1).
		Make("PlayerBeamLauncher", -3, 0.9f, player);
		// The stomp box has target height -0.5 and the jump box has 3. Both start 10 units below
		// the origin (see Hitbox).
		control.stompBox = Hitbox("StompBox", player, -0.5f);
		control.jumpBox = Hitbox("JumpBox", player, 3);
		control.maxEnergy = 100;
		control.bossController = new RuntimeAnimatorController { name = "Boss" };
		control.stompSound = Sound("Stomp");
		control.beamChargeSound = Sound("BeamCharge");
		control.damageAnimation = Effect("Damage");
		control.beam = PlayerBeam();
		GameObject icon = Make("MultiplierIcon", 0, 0);
		Add<MultiplierIcon>(icon).deathTime = 1;
		// The multiplier icon is a prefab that dies after 1 s.
		Add<PlayerScore>(player).multiplierIcon = Prefab(icon);

		AddGround();
		PlayerHealthGUI bars = Add<PlayerHealthGUI>(Make("PlayerHealthGUI", 0, 0));
		bars.objectName = "Player";
		bars.barWidthPercent = 0.3f;
		bars.barHeightPercent = 0.05f;
		bars.buttonLeftPercent = 0.02f;
		bars.buttonTopPercent = 0.2f;
		bars.beamIconStyle = new GUIStyle();
		bars.beamTextures = new Texture2D[5];
		for (int i = 0; i < 5; i++) bars.beamTextures[i] = Blank<Texture2D>("Beam" + i);
		GameObject death = Make("DeathListener", 0, 0);
		Add<DeathListener>(death);
		// The death and pause menus start disabled, each on the same object as its listener.
		Add<DeathMenu>(death).enabled = false;
		GameObject pause = Make("PauseListener", 0, 0);
		Add<PauseListener>(pause);
		Add<PauseMenu>(pause).enabled = false;
		return player;
	}

	static GameObject PlayerBeam()
	{
		GameObject beam = Make("PlayerBeam", 0, 0);
		Add<LineRenderer>(beam);
		BeamAttack attack = Add<BeamAttack>(beam);
		attack.deathTime = 2;
		// This mask is 1 | 512 = 513, which selects layers 0 and 9, the ground's layer.
		attack.layersToDetect = 1 << 0 | 1 << 9;
		// These tags match because Building tags each building with its own name and Enemy tags
		// every enemy "Enemy".
		SetUpBeam(attack, "Enemy", "Small Building", "Medium Building", "PowerLines");
		GameObject recutile = Make("PlayerRecutile", 0, 0);
		Add<SpriteRenderer>(recutile);
		Add<BeamRecutile>(recutile);
		attack.playerRecutile = Prefab(recutile);
		return Prefab(beam);
	}

	// The beam's start and end prefabs; the end hurts what has one of the tags.
	static void SetUpBeam(Beam beam, params string[] targetTags)
	{
		beam.groundEffect = Blank<Sprite>("GroundEffect");
		beam.renderMateral = Blank<Material>("BeamMaterial");
		beam.beamSound = Sound("BeamSound");
		GameObject start = Make("BeamStart", 0, 0);
		Add<SpriteRenderer>(start);
		Add<BeamStart>(start);
		// Start and end are deactivated before they become prefabs. The end has a zero-gravity
		// body and layer 2, like the bullets and hitboxes.
		start.SetActive(false);
		beam.beamStart = Prefab(start);
		GameObject end = Make("BeamEnd", 0, 0);
		end.layer = 2;
		Add<SpriteRenderer>(end);
		Add<Collider2D>(end);
		Add<Rigidbody2D>(end).gravityScale = 0;
		Add<PlasmaBeamEnd>(end).targetTags = targetTags;
		end.SetActive(false);
		beam.beamEnd = Prefab(end);
	}

	static GameObject Hitbox(string name, GameObject player, float moveToY)
	{
		GameObject box = Make(name, 0, -10, player);
		box.layer = 2;
		// The box is 12 wide and 1.5 high. It is made at world y -10 as a child of the Player.
		Add<Collider2D>(box).size = new Vector2(12, 1.5f);
		Add<VerticalHitbox>(box).moveToY = moveToY;
		return box;
	}

	static GameObject AttackEventPrefab(bool tutorial)
	{
		GameObject go = Make("AttackEvent", 0, 0);
		Add<SpriteRenderer>(go);
		// The flag picks the class. The pattern match below fills the tutorial textures only when
		// the tutorial class was added.
		AttackEvent attackEvent = tutorial ? Add<TutorialAttackEvent>(go) : Add<AttackEvent>(go);
		attackEvent.deathTime = 10;
		attackEvent.eventSound = Sound("EventSound");
		if (attackEvent is TutorialAttackEvent lesson)
		{
			lesson.style = new GUIStyle();
			lesson.oneTap = Blank<Texture2D>("OneTap");
			lesson.twoTap = Blank<Texture2D>("TwoTaps");
			lesson.threeTap = Blank<Texture2D>("ThreeTaps");
			lesson.stompTap = Blank<Texture2D>("StompTap");
			lesson.defendTap = Blank<Texture2D>("DefendTap");
			lesson.counterTap = Blank<Texture2D>("CounterTap");
		}
		return Prefab(go);
	}

	static GameObject Building<T>(string name, float x, GameObject attackEvent) where T : Building, new()
	{
		GameObject go = Make(name, x, 0.5f);
		// The tag equals the name, for example "Small Building", which the player beam's target
		// tags rely on.
		go.tag = name;
		Add<SpriteRenderer>(go);
		Add<Animator>(go);
		// A 2 x 3 collider with 20 health, standing at y 0.5. It triggers at distance 6.
		Add<Collider2D>(go).size = new Vector2(2, 3);
		Add<HealthAndShield>(go).maxHealth = 20;
		T building = Add<T>(go);
		building.attackEvent = attackEvent;
		building.speedPercent = 1;
		building.animationLength = 1;
		building.distanceToTrigger = 6;
		building.soundEffect = Sound("Crumble");
		return go;
	}

	static T Enemy<T>(string name, float y, GameObject attackEvent) where T : Enemy, new()
	{
		// Enemies are made at x 0, and callers move them.
		GameObject go = Make(name, 0, y);
		go.tag = "Enemy";
		Add<SpriteRenderer>(go);
		Add<Animator>(go);
		Add<Rigidbody2D>(go).gravityScale = 0;
		Add<Collider2D>(go).size = new Vector2(2, 1);
		Add<HealthAndShield>(go).maxHealth = 20;
		T enemy = Add<T>(go);
		enemy.speedPercent = 0.5f;
		enemy.attackEvent = attackEvent;
		enemy.minTriggerDistance = 6;
		// Each enemy gets its own explosion prefab.
		enemy.explosion = Explosion();
		return enemy;
	}

	static GameObject Tank(string name, GameObject attackEvent, GameObject bullet)
	{
		GameObject tank = Enemy<Tank>(name, -0.5f, attackEvent).gameObject;
		GameObject cannon = Make("Cannon", 0, 0, tank);
		Add<SpriteRenderer>(cannon);
		NormalCannon gun = Add<NormalCannon>(cannon);
		// The tank's cannon fires the given bullet. The SAM passes none and uses missiles instead.
		// The turret passes its plasma beam prefab as the bullet.
		SetUpGun(gun, bullet);
		gun.cannonSound = Sound("CannonSound");
		gun.effect = Effect("MuzzleFlash");
		return tank;
	}

	static GameObject Heli(GameObject attackEvent, GameObject bullet)
	{
		Heli heli = Enemy<Heli>("Heli", 3, attackEvent);
		heli.minKiteDistance = 5;
		Add<TrailRenderer>(Make("Trail", 1, 3, heli.gameObject));
		GameObject gun = Make("Gun", -0.5f, 2.8f, heli.gameObject);
		Add<SpriteRenderer>(gun);
		Gatling gatling = Add<Gatling>(gun);
		SetUpGun(gatling, bullet);
		gatling.shotCooldown = 0.3f;
		gatling.reloadCooldown = 1;
		return heli.gameObject;
	}

	static GameObject Sam(GameObject explosion)
	{
		// The SAM and the turret use the base Enemy class with no attack event.
		GameObject sam = Enemy<Enemy>("SAM", -0.5f, null).gameObject;
		GameObject barrel = Make("Barrel", 0, 0, sam);
		Add<SpriteRenderer>(barrel);
		SAMBarrel launcher = Add<SAMBarrel>(barrel);
		SetUpGun(launcher, null);
		launcher.missiles = new SAMMissile[3];
		for (int i = 0; i < launcher.missiles.Length; i++)
		{
			// The three missiles sit at x 0, 0.3 and 0.6 under the barrel, each turned 210° about
			// z.
			GameObject go = Make("SAMMissile", 0.3f * i, 0, barrel);
			go.layer = 2;
			go.transform.localRotation = Quaternion.Euler(0, 0, 210);
			Add<SpriteRenderer>(go);
			Add<Rigidbody2D>(go).gravityScale = 0;
			Add<Collider2D>(go).size = new Vector2(0.5f, 0.3f);
			SAMMissile missile = Add<SAMMissile>(go);
			missile.effect = explosion;
			missile.damage = 10;
			missile.speed = 6;
			launcher.missiles[i] = missile;
		}
		return sam;
	}

	static GameObject Turret()
	{
		GameObject turret = Enemy<Enemy>("PlasmaTurret", -0.5f, null).gameObject;
		GameObject cannon = Make("PlasmaCannon", 0, -0.5f, turret);
		Add<SpriteRenderer>(cannon);
		GameObject beam = Make("PlasmaBeam", 0, 0);
		Add<LineRenderer>(beam);
		PlasmaBeam plasma = Add<PlasmaBeam>(beam);
		plasma.layersToDetect = 1 << 9;
		SetUpBeam(plasma, "Player");
		PlasmaCannon gun = Add<PlasmaCannon>(cannon);
		SetUpGun(gun, Prefab(beam));
		gun.reloadCooldown = 2;
		return turret;
	}

	static void SetUpGun(FireArm gun, GameObject bullet)
	{
		gun.bullet = bullet;
		gun.range = 10;
		// Each gun launches from its own transform with range 10.
		gun.launcherTransform = gun.transform;
	}

	static GameObject Jet<T>(GameObject explosion) where T : JetMissile, new()
	{
		GameObject jet = Make("Jet", 0, 3.5f);
		Add<SpriteRenderer>(jet);
		JetFighter fighter = Add<JetFighter>(jet);
		fighter.speedPercent = 4;
		fighter.jetSound = Sound("JetSound");
		for (int i = 0; i < 2; i++)
		{
			// Two missiles sit at x -0.5 and 0.5, height 3.2, just under the jet at 3.5. The type
			// parameter lets the tutorial use TutorialMissile.
			GameObject go = Make("JetMissile", i - 0.5f, 3.2f, jet);
			go.layer = 2;
			Add<SpriteRenderer>(go);
			Add<DistanceJoint2D>(go);
			Add<Rigidbody2D>(go).gravityScale = 0;
			Add<Collider2D>(go).size = new Vector2(0.6f, 0.3f);
			T missile = Add<T>(go);
			missile.explosionSound = Sound("MissileBoom");
			missile.effect = explosion;
			missile.firingSprite = Blank<Sprite>("MissileFiring");
			missile.damage = 10;
			missile.missileSound = Sound("MissileSound");
			missile.minDistanceFromGround = 12.1f;
		}
		return jet;
	}

	// A LevelGenerator block: its item stands 8 units into the block and leaves it on Start.
	static GameObject Block(GameObject item)
	{
		GameObject block = Make(item.name + " Block", 0, 0);
		item.transform.parent = block.transform;
		// The shift is relative to the item's current position. A tank made at x 0 ends at x 8
		// within its block.
		item.transform.position += new Vector3(8, 0, 0);
		return Prefab(block);
	}

	static LevelProgressData Stage(GameObject owner, float distanceToChange, int min, int max)
	{
		// The data is a component on the owner, so each generator or spawner carries its own
		// stages.
		LevelProgressData stage = Add<LevelProgressData>(owner);
		stage.distanceToChange = distanceToChange;
		stage.randomBuildingMin = min;
		stage.randomBuildingMax = max;
		return stage;
	}

	static T Message<T>(string name, float x) where T : ProximityMessageTrigger, new()
	{
		GameObject go = Make(name, x, 0);
		Add<Collider2D>(go);
		T trigger = Add<T>(go);
		trigger.speedPercent = 1;
		trigger.target = "Player";
		// The trigger's name is also the message it carries, for example "Welcome".
		trigger.message = name;
		return trigger;
	}

	static void HealthBar(string name, string objectName, float left)
	{
		GameObject go = Make(name, 0, 0);
		go.tag = "VertHealth";
		VerticalHealthGUI bar = Add<VerticalHealthGUI>(go);
		bar.objectName = objectName;
		bar.barLeftPercent = left;
		bar.barWidthPercent = 0.05f;
		bar.barHeightPercent = 0.5f;
		// The overlay shares the bar's left edge and size and sits 35% from the top.
		bar.overlayLeftPercent = left;
		bar.overlayTopPercent = 0.35f;
		bar.overlayWidthPercentage = 0.05f;
		bar.overlayHeightPercentage = 0.5f;
	}

	static GameObject Basics(float cameraX)
	{
		GameObject camera = Make("Main Camera", cameraX, 0);
		// Make puts z at 0, so the position is set again to put the camera at z -10.
		camera.transform.position = new Vector3(cameraX, 0, -10);
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		Add<GestureHandler>(Make("GestureHandler", 0, 0));
		// The fader covers the whole screen, 800 x 480, so its transform sits at (0.5, 0.5). It
		// starts opaque white.
		GameObject fader = Gui("ScreenFader", 0, 0, Screen.width, Screen.height, null);
		fader.guiTexture.color = new Color(1, 1, 1, 1);
		Add<ScreenFader>(fader).fadeFactor = 1;
		return camera;
	}

	static void AddGround()
	{
		GameObject ground = Make("Ground", -4, -1.5f);
		ground.layer = 9;
		Add<SpriteRenderer>(ground);
		// The ground is 400 wide and 1 high, at (-4, -1.5), on layer 9.
		Add<Collider2D>(ground).size = new Vector2(400, 1);
	}

	static void AddHand()
	{
		GameObject hand = Make("Hand", 2, 2);
		Add<SpriteRenderer>(hand);
		Hand moving = Add<Hand>(hand);
		moving.dampener = 0.02f;
		moving.speed = 5;
	}

	static MainMenuButton AddMenuButton(string name, string message, float y, GameObject screen, GameObject commander)
	{
		// Every menu button sits at x 300 and is 200 x 40. It is returned so callers can change
		// its hover texture.
		MainMenuButton button = Add<MainMenuButton>(Gui(name, 300, y, 200, 40, screen));
		button.messageToSend = message;
		button.menuCommander = commander;
		button.hoverTexture = Blank<Texture>(name + "Hover");
		return button;
	}

	static void AddBackButton(GameObject screen, GameObject menu)
	{
		// The back button sits at the screen's bottom-left, at (20, 20).
		BackButton back = Add<BackButton>(Gui("Back", 20, 20, 120, 40, screen));
		back.mainMenuInterface = menu;
		back.onTexture = Blank<Texture>("BackHover");
	}

	static void AddMapButton(GameObject map, string level, int levelID, float x, float y, GameObject roar, GameObject click, GameObject loading)
	{
		GameObject go = Gui(level, x, y, 100, 60, map);
		MapButton button = Add<MapButton>(go);
		button.levelID = levelID;
		button.roarSound = roar;
		button.buttonSound = click;
		button.loadingTex = loading;
		button.completedTexture = Blank<Texture>(level + "Completed");
		// The player icon stands 30 px right of and 60 px above the button and starts hidden. The
		// label stands 30 px below. For Tutorial at (200, 200), the icon is at (230, 260) and the
		// label at (200, 170).
		button.playerIcon = Gui(level + "PlayerIcon", x + 30, y + 60, 40, 40, go);
		button.playerIcon.SetActive(false);
		button.text = Gui(level + "Text", x, y - 30, 100, 30, go, level).GetComponent<GUIText>();
	}

	// A GUITexture, or a GUIText where text is given, at a screen rect; its transform stands at the
	// rect's centre in viewport units, as GUI elements' do.
	static GameObject Gui(string name, float x, float y, float width, float height, GameObject parent, string text = null)
	{
		// For example, Loading at (300, 200), size 200 x 80, has centre (400, 240), which is (0.5,
		// 0.5) on 800 x 480.
		GameObject go = Make(name, (x + width / 2) / Screen.width, (y + height / 2) / Screen.height, parent);
		if (text == null)
		{
			GUITexture texture = Add<GUITexture>(go);
			texture.pixelRect = new Rect(x, y, width, height);
			texture.texture = Blank<Texture>(name);
		}
		else
		{
			GUIText label = Add<GUIText>(go);
			label.pixelRect = new Rect(x, y, width, height);
			label.text = text;
		}
		return go;
	}

	static GameObject Sound(string name)
	{
		GameObject go = Make(name, 0, 0);
		Add<AudioSource>(go);
		// Each call makes a new prefab with one clip named after it and pitch between 0.9 and 1.1.
		// Every building, for example, gets its own Crumble.
		SoundEffect effect = Add<SoundEffect>(go);
		effect.clips = new[] { Blank<AudioClip>(name) };
		effect.minPitchRange = 0.9f;
		effect.maxPitchRange = 1.1f;
		return Prefab(go);
	}

	static GameObject BulletPrefab<T>(string name) where T : Bullet, new()
	{
		GameObject go = Make(name, 0, 0);
		go.layer = 2;
		Add<SpriteRenderer>(go);
		Add<Rigidbody2D>(go).gravityScale = 0;
		Add<Collider2D>(go).size = new Vector2(0.3f, 0.3f);
		T bullet = Add<T>(go);
		bullet.effect = Effect("Spark");
		bullet.bulletSound = Sound("BulletSound");
		// Bullets do 5 damage at speed 8 and die after 3 s.
		bullet.damage = 5;
		bullet.speed = 8;
		bullet.deathTime = 3;
		return Prefab(go);
	}

	static GameObject Explosion()
	{
		GameObject go = Make("Explosion", 0, 0);
		Add<SpriteRenderer>(go);
		DyingNoiseObject explosion = Add<DyingNoiseObject>(go);
		// An explosion lives 1 s and brings its own sound prefab. Plain effects live 0.5 s.
		explosion.deathTime = 1;
		explosion.sound = Sound("ExplosionSound");
		return Prefab(go);
	}

	static GameObject Effect(string name)
	{
		GameObject go = Make(name, 0, 0);
		Add<SpriteRenderer>(go);
		Add<DyingObject>(go).deathTime = 0.5f;
		return Prefab(go);
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Position is set after parenting, so x and y are world coordinates even for children, and
		// z is 0.
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	/// <summary>
	/// Marks the object with the host and returns it, so calls can be chained.
	/// </summary>
	static GameObject Prefab(GameObject go) { Host.MarkPrefab(go); return go; }
	/// <summary>
	/// Makes an empty asset carrying only a name.
	/// </summary>
	static T Blank<T>(string name) where T : Object, new() { return new T { name = name }; }
}
