/*
 * Builds one stage's scene in code, in the order the references need: the Chartboost and Flurry
 * host objects, four tagged glow sprites, the player with a sprite child and four weapons parented
 * under it, inactive bullet and rocket templates, the dfGUI HUD wired into lep_inGameUI, then
 * lep_Mover, a devil enemy and a door. Each weapon is kept inactive while its script's fields are
 * filled, so its Awake and OnEnable already see them. The mover is wired last among the player
 * parts because its fields point at the weapons and the HUD, which must already exist.
 */
using UnityEngine;

/// <summary>
/// The objects a platformer stage's scene holds (scene 225 is stage 1 - 1), built in code with the
/// scripts on them and their inspector fields set, as the engine would load them.
/// </summary>
public class PlatformerStage {
	public GameObject player, hud, devil, door;
	public GameObject gun, sGun, mGun, rocket;
	public lep_Mover mover;
	public lep_inGameUI ui;
	public ChartboostAds chartboost;
	public FlurryEvents flurry;

	public PlatformerStage(int level) {
		// Set before any script is added, so a script that reads the level index while it is being
		// set up already sees this stage's value.
		Application.loadedLevel = level;
		chartboost = new GameObject("ChartboostPersistentObject").AddComponent<ChartboostAds>();
		flurry = new GameObject("FlurryPersistantObject").AddComponent<FlurryEvents>();
		// Each glow object is tagged with its own name, Glow_0 to Glow_3, so a tag search finds
		// one particular glow.
		for (int i = 0; i < 4; i++) new GameObject("Glow_" + i) { tag = "Glow_" + i }.AddComponent<dfSprite>();

		player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		var sprite = new GameObject("PlayerSprite");
		sprite.transform.parent = player.transform;

		var bullet = Template<platformerBullet>("Bullet");
		// Set on the template, so every copy gets speed 10, because cloning copies component field
		// values.
		bullet.GetComponent<platformerBullet>().speed = 10;
		var shell = Template<platformerRocket>("Rocket");
		// The plain gun uses the same script as SGun but gets no muzzle transforms.
		gun = Weapon<sGunScript>("Gun", g => g.bullet = bullet);
		sGun = Weapon<sGunScript>("SGun", g => {
			g.bullet = bullet;
			// With offsets of 0.2 and -0.2, the two muzzles sit just above and just below the
			// weapon.
			g.gun = Muzzle(g.gameObject, 0.2f);
			g.gun2 = Muzzle(g.gameObject, -0.2f);
		});
		mGun = Weapon<mGunScript>("MGun", g => {
			g.bullet = bullet;
			g.bullet1Pos = Muzzle(g.gameObject, 0.1f);
			g.bullet2Pos = Muzzle(g.gameObject, -0.1f);
		});
		rocket = Weapon<rocketScript>("RocketLauncher", g => g.bullet = shell);

		hud = new GameObject("InGameUI");
		ui = hud.AddComponent<lep_inGameUI>();
		// Exactly one flag is true: level 225 gives {true, false}, and any level of 245 or above
		// gives {false, true}.
		ui.worldIs = new[] { level < 245, level >= 245 };
		ui.startingPanel = Control<dfPanel>("StartingPanel");
		ui.message_Panel = Control<dfPanel>("Message_Panel", false);
		ui.GO_Panel = Control<dfPanel>("GO_Panel", false);
		ui.WIN_Panel = Control<dfPanel>("WIN_Panel", false);
		// These two panels start hidden and fully transparent. Program reports a win only if
		// WIN_Panel is visible and its opacity has reached 1.
		ui.GO_Panel.Opacity = ui.WIN_Panel.Opacity = 0;
		ui.topBlackBG = Control<dfSprite>("TopBlackBG");
		ui.bottomBlackBG = Control<dfSprite>("BottomBlackBG");
		ui.staqeText = Control<dfLabel>("StageText");
		ui.heart1 = Control<dfSprite>("Heart1");
		ui.heart2 = Control<dfSprite>("Heart2");
		ui.heart3 = Control<dfSprite>("Heart3");
		ui.key_1 = Control<dfSprite>("Key_1", false);
		ui.key_2 = Control<dfSprite>("Key_2", false);
		ui.starsCounter = Control<dfLabel>("StarsCounter");
		ui.ammoCounter = Control<dfLabel>("AmmoCounter");
		ui.mGunButton = Control<dfButton>("MGunButton");
		ui.normalGunButton = Control<dfButton>("NormalGunButton");

		// The player is active, so AddComponent calls Awake at once, before the fields below are
		// filled. These fields are first available from Start, which runs on the next frame.
		mover = player.AddComponent<lep_Mover>();
		mover.InGameUI = hud;
		mover.playerPos = new GameObject("Spawn").transform;
		mover.playerSprite = sprite;
		mover.playerSmash = new GameObject("PlayerSmash");
		mover.gun = gun;
		mover.sGun = sGun;
		mover.mGun = mGun;
		mover.rocket = rocket;
		mover.gunSprite = gun.GetComponent<SpriteRenderer>();
		mover.sGunSprite = sGun.GetComponent<SpriteRenderer>();
		mover.mGunSprite = mGun.GetComponent<SpriteRenderer>();
		mover.rGunSprite = rocket.GetComponent<SpriteRenderer>();
		// Four empty slots. The glow sprites made above are not placed in them here.
		mover.weaponGlow = new dfSprite[4];

		devil = new GameObject("Devil") { tag = "Enemy" };
		// The player starts at the origin, the devil at x = 6 and the door at x = 10, which is the
		// order Program walks through.
		devil.transform.position = new Vector3(6, 0, 0);
		devil.AddComponent<BoxCollider2D>();
		var devilScript = devil.AddComponent<lep_Devil>();
		devilScript.enemySmash = new GameObject("EnemySmash");
		devilScript.star = new GameObject("Star");
		devilScript.key = new GameObject("Key");
		devilScript.key.AddComponent<BoxCollider2D>();
		devilScript.key.AddComponent<keyScript>();

		door = new GameObject("Door") { tag = "Goal" };
		door.transform.position = new Vector3(10, 0, 0);
		door.AddComponent<BoxCollider2D>();
		var exit = door.AddComponent<doorScript>();
		// One key is needed, and the devil carries one key object.
		exit.keysNeeded = 1;
		// The door's own renderer is used as its open-door sprite.
		exit.openDoor = door.AddComponent<SpriteRenderer>();
	}

	// A prefab: kept switched off, so only its copies come to life.
	static GameObject Template<T>(string name) where T : MonoBehaviour, new() {
		var prefab = new GameObject(name) { tag = "Bullet" };
		prefab.SetActive(false);
		prefab.AddComponent<BoxCollider2D>();
		prefab.AddComponent<T>();
		return prefab;
	}

	// Fields are set before the weapon comes to life, as a loaded scene has them.
	GameObject Weapon<T>(string name, System.Action<T> fields) where T : MonoBehaviour, new() {
		var weapon = new GameObject(name);
		weapon.SetActive(false);
		// Parenting keeps the world pose, so every weapon starts at the player's position and then
		// follows the player.
		weapon.transform.parent = player.transform;
		weapon.AddComponent<SpriteRenderer>();
		// The object is inactive, so AddComponent does not call Awake yet. Awake and OnEnable run
		// at the SetActive(true) below, after the fields are filled.
		fields(weapon.AddComponent<T>());
		weapon.SetActive(true);
		return weapon;
	}

	static Transform Muzzle(GameObject weapon, float y) {
		var muzzle = new GameObject("Muzzle");
		// The muzzle is placed in world space before it is parented. The parent setter keeps that
		// pose, so the muzzle's local offset becomes (0, y, 0).
		muzzle.transform.position = weapon.transform.position + new Vector3(0, y, 0);
		muzzle.transform.parent = weapon.transform;
		return muzzle.transform;
	}

	static T Control<T>(string name, bool visible = true) where T : dfControl, new() {
		var control = new GameObject(name).AddComponent<T>();
		// Controls are visible unless the caller asks otherwise. Panels and keys that should
		// appear later pass false.
		control.IsVisible = visible;
		return control;
	}
}
