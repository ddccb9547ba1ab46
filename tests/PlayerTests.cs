/*
 * Runs the player-side scripts inside a PlatformerStage built for a given level. The tests reach
 * its player, mover, UI, guns, door and devil through s. Stage writes the ammo into PlayerPrefs
 * before building and runs one frame, so the scripts have started before any check. Weapons are
 * switched through lep_Mover's static selection flags, and each test runs a frame after setting
 * one before checking the switch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Host {
	/// <summary>
	/// Holds the current stage. Part, Velocity and Jump all read it, so Stage must run first.
	/// </summary>
	PlatformerStage s;

	PlatformerStage Stage(int level = 225, int ammo = 0) {
		PlayerPrefs.SetInt("Lep_Ammo", ammo);
		s = new PlatformerStage(level);
		Run(Dt);
		return s;
	}

	/// <summary>
	/// Adds a part with a BoxCollider2D from Make as a child of the player, then adds the script to
	/// it.
	/// </summary>
	GameObject Part<T>(string name) where T : MonoBehaviour, new() {
		var part = Make(name);
		part.transform.parent = s.player.transform;
		part.AddComponent<T>();
		return part;
	}

	Vector2 Velocity => s.player.GetComponent<Rigidbody2D>().velocity;

	/// <summary>
	/// Zeroes the velocity before jump(), so Velocity.y after one frame shows only what the jump
	/// set: 10 when it is allowed and 0 when it is refused.
	/// </summary>
	void Jump() {
		s.player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		s.mover.jump();
	}

	[Fact]
	public void Job1_moves_turns_and_jumps_once_until_grounded() {
		Stage();
		s.player.AddComponent<Lep_Stage_Limits>();
		var feet = Part<lep_Atacker>("Feet");
		var bottom = Part<lep_JumpStopper>("Bottom");
		// Moving right for one second ends near x 3. Moving left for two seconds would reach 3 - 6
		// = -3, but the player stops at -2 with Lep_Stage_Limits on it, now facing -x.
		s.mover.MoveRight();
		Run(1);
		s.mover.StopRight();
		Assert.Equal(3, s.player.transform.position.x, 1);
		s.mover.MoveLeft();
		Run(2);
		s.mover.StopLeft();
		Assert.Equal(-2, s.player.transform.position.x, 3);
		Assert.True((s.player.transform.rotation * Vector3.right).x < -0.99f);

		// The first jump is allowed and a second one in the air is refused. A ground stay on the
		// feet allows a jump again. After notGrounded, a GroundBottom contact on the bottom part
		// cancels the jump.
		Jump();
		Run(Dt);
		Assert.Equal(10, Velocity.y);
		Jump();
		Run(Dt);
		Assert.Equal(0, Velocity.y);
		feet.SendMessage("OnTriggerStay2D", Col(Make("Ground", tag: "Ground")));
		Jump();
		Run(Dt);
		Assert.Equal(10, Velocity.y);
		s.mover.notGrounded();
		Jump();
		bottom.SendMessage("OnTriggerEnter2D", Col(Make("Ledge", tag: "GroundBottom")));
		Run(Dt);
		Assert.Equal(0, Velocity.y);
	}

	[Fact]
	public void Job2_restores_and_switches_the_weapon() {
		// A saved weapon 2 restores the M gun. Only the third gun, its glow and its button show,
		// and the normal gun button is hidden.
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 2);
		Stage();
		Assert.Equal(new[] { false, false, true, false }, new[] { s.gun, s.sGun, s.mGun, s.rocket }.Select(g => g.activeSelf));
		Assert.Equal(new[] { false, false, true, false }, s.mover.weaponGlow.Select(g => g.IsVisible));
		Assert.True(s.ui.mGunButton.IsVisible && !s.ui.normalGunButton.IsVisible);

		// Selecting the rocket switches the gun, the glow and the buttons, and saves 3 as the
		// selected weapon.
		lep_Mover.rGunSelected = true;
		Run(Dt);
		Assert.Equal(new[] { false, false, false, true }, new[] { s.gun, s.sGun, s.mGun, s.rocket }.Select(g => g.activeSelf));
		Assert.Equal(new[] { false, false, false, true }, s.mover.weaponGlow.Select(g => g.IsVisible));
		Assert.True(!s.ui.mGunButton.IsVisible && s.ui.normalGunButton.IsVisible);
		Assert.Equal(3, PlayerPrefs.GetInt("Lep_SelectedWeapon"));
	}

	[Fact]
	public void Job3_each_gun_fires_from_its_pool_and_spends_ammo() {
		// With 20 ammo one Bullet appears. It is near x 10 after one second and inactive after
		// five.
		Stage(ammo: 20);
		s.ui.shoot();
		var bullet = GameObject.Find("Bullet(Clone)");
		Assert.Equal(1, Count("Bullet"));
		Run(1);
		Assert.Equal(10, bullet.transform.position.x, 1);
		Run(4);
		Assert.False(bullet.activeSelf);

		// The S gun shot leaves three Bullet objects, and the saved ammo reads 18 by then.
		lep_Mover.sGunSelected = true;
		Run(Dt);
		s.ui.shoot();
		Assert.Equal(3, Count("Bullet"));
		Assert.Equal(18, PlayerPrefs.GetInt("Lep_Ammo"));

		lep_Mover.mGunSelected = true;
		Run(Dt);
		// Pressing the M gun drops the ammo to 17. Holding it for 0.41 s before shootMgunOff
		// brings it to 15.
		s.ui.shootMgun();
		Assert.Equal(17, PlayerPrefs.GetInt("Lep_Ammo"));
		Run(0.41f);
		s.mover.shootMgunOff();
		Run(1);
		Assert.Equal(15, PlayerPrefs.GetInt("Lep_Ammo"));

		lep_Mover.rGunSelected = true;
		// The five-second wait clears the earlier shots, so the rocket is the only Bullet. On the
		// devil it deactivates both the devil and itself.
		Run(5);
		s.ui.shoot();
		var rocket = GameObject.Find("Rocket(Clone)");
		Assert.Equal(1, Count("Bullet"));
		rocket.SendMessage("OnTriggerStay2D", Col(s.devil));
		Assert.False(s.devil.activeSelf);
		Assert.False(rocket.activeSelf);
	}

	[Fact]
	public void Job3_a_weapon_switched_off_and_on_again_fires_from_the_same_pool() {
		Stage(ammo: 20);
		System.Action[] select = {
			() => lep_Mover.nGunSelected = true, () => lep_Mover.sGunSelected = true,
			() => lep_Mover.mGunSelected = true, () => lep_Mover.rGunSelected = true };
		// Selects a weapon, fires it in every way the UI offers, and collects the Bullet objects
		// before five seconds clear them.
		GameObject[] Shot(System.Action weapon) {
			weapon();
			Run(Dt);
			s.ui.shoot();
			s.ui.shootMgun();
			s.mover.shootMgunOff();
			var shot = GameObject.FindGameObjectsWithTag("Bullet");
			Run(5);
			return shot;
		}
		// Every weapon must fire something. Assert.Equal then compares element by element, so a
		// second round over the same weapons has to return the same objects in the same order.
		var first = select.Select(Shot).ToArray();
		Assert.All(first, Assert.NotEmpty);
		Assert.Equal(first, select.Select(Shot).ToArray());
	}

	[Fact]
	public void Job3_a_bullet_on_an_enemy_attacks_it_and_nothing_fires_without_ammo() {
		// With one round of ammo, a bullet on the devil leaves it with life 2 and the bullet
		// itself gone.
		Stage(ammo: 1);
		s.ui.shoot();
		GameObject.Find("Bullet(Clone)").SendMessage("OnTriggerStay2D", Col(s.devil));
		Assert.Equal(2, s.devil.GetComponent<lep_Devil>().life);
		Assert.Equal(0, Count("Bullet"));
		Run(Dt);
		// With the ammo at 0, neither shoot nor the M gun produces a Bullet.
		s.ui.shoot();
		lep_Mover.mGunSelected = true;
		Run(Dt);
		s.ui.shootMgun();
		Run(1);
		Assert.Equal(0, Count("Bullet"));
		Assert.Equal(0, PlayerPrefs.GetInt("Lep_Ammo"));
	}

	[Fact]
	public void Job6_hits_cost_a_heart_and_respawn_then_game_over_asks_one_ad() {
		Stage();
		// Starts with three lives, and the player is moved to about x 3 so the respawn to x 0 can
		// be seen.
		s.ui.lifes = 3;
		s.mover.MoveRight();
		Run(1);
		s.mover.StopRight();
		// A hit from the devil hides heart3 and keeps heart2. It also removes the player sprite
		// and disables the collider until the respawn one second later.
		s.player.SendMessage("OnCollisionEnter2D", new Collision2D(Col(s.devil)));
		Run(Dt);
		Assert.False(s.ui.heart3.IsVisible);
		Assert.True(s.ui.heart2.IsVisible);
		Assert.False(GameObject.Find("PlayerSprite") != null || Col(s.player).enabled);
		Run(1);
		Assert.Equal(0, s.player.transform.position.x, 3);
		Assert.True(Col(s.player).enabled && GameObject.Find("PlayerSprite") != null);

		var shot = Make("EnemyBullet");
		shot.AddComponent<platformerEnemyBullet>();
		// An enemy bullet that touches the player turns itself off, and heart2 is hidden a second
		// later.
		shot.SendMessage("OnTriggerStay2D", Col(s.player));
		Assert.False(shot.activeSelf);
		Run(1);
		Assert.False(s.ui.heart2.IsVisible);
		var lava = Make("Lava");
		lava.AddComponent<lava_Script>();
		lava.SendMessage("OnTriggerEnter2D", Col(s.player));
		Run(1);
		Assert.True(s.ui.GO_Panel.IsVisible && s.ui.GO_Panel.Opacity >= 0.99f);
		Assert.False(s.mover.enabled);
		Assert.Equal(1, s.chartboost.adsAsked);
	}

	[Fact]
	public void Job7_key_and_door_raise_progress_and_show_the_win_panel() {
		Stage();
		var key = Make("Key");
		key.AddComponent<keyScript>();
		// Picking up the key shows key_1. The door then saves progress 1, shows the win panel
		// fully and hides its own sprite.
		key.SendMessage("OnTriggerEnter2D", Col(s.player));
		Run(Dt);
		Assert.True(s.ui.key_1.IsVisible);
		s.door.SendMessage("OnTriggerEnter2D", Col(s.player));
		Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Lep_Stage_1"));
		Assert.True(s.ui.WIN_Panel.IsVisible && s.ui.WIN_Panel.Opacity >= 0.99f);
		Assert.False(s.door.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void Job7_the_door_needs_its_keys_and_opens_once() {
		Stage();
		// With no key the door does not win.
		s.door.SendMessage("OnTriggerEnter2D", Col(s.player));
		Run(Dt);
		Assert.False(s.ui.win);
		// With key set to 1 the door wins. Progress is reset to 0 between two entries and stays 0,
		// so the door's work runs only once.
		lep_inGameUI.key = 1;
		s.door.SendMessage("OnTriggerEnter2D", Col(s.player));
		PlayerPrefs.SetInt("Lep_Stage_1", 0);
		s.door.SendMessage("OnTriggerEnter2D", Col(s.player));
		Assert.True(s.ui.win);
		Assert.Equal(0, PlayerPrefs.GetInt("Lep_Stage_1"));
	}

	[Theory]
	[InlineData(229, 9, 0, "Lep_Stage_1", 9, "Lep_World_1_Finish", 0)]
	[InlineData(244, 19, 20, "Lep_Stage_1", 20, "Lep_World_1_Finish", 1)]
	[InlineData(264, 20, 19, "Lep_Stage_2", 20, "Lep_World_2_Finish", 1)]
	public void Job7_progress_is_raised_per_world_and_never_lowered(int level, int stage1, int stage2, string key, int expected, string finish, int finished) {
		// Level 229 keeps a saved 9 and marks nothing finished. Level 244 raises world 1 from 19
		// to 20 and marks it finished. Level 264 does the same for world 2 and leaves world 1 as
		// it was.
		PlayerPrefs.SetInt("Lep_Stage_1", stage1);
		PlayerPrefs.SetInt("Lep_Stage_2", stage2);
		Stage(level);
		s.door.SendMessage("stageUnlocker");
		Assert.Equal(expected, PlayerPrefs.GetInt(key));
		Assert.Equal(finished, PlayerPrefs.GetInt(finish));
	}

	[Fact]
	public void Job7_the_buttons_load_the_right_level() {
		// From level 230, next requests 231, restartStage requests 230, selectGame requests 102
		// and loadMain requests 224.
		Stage(230);
		s.ui.next();
		Assert.Equal(231, Application.levelRequested);
		s.ui.restartStage();
		Assert.Equal(230, Application.levelRequested);
		s.ui.selectGame();
		Assert.Equal(102, Application.levelRequested);
		s.ui.loadMain();
		Assert.Equal(224, Application.levelRequested);
		Assert.False(Lep_Main_UI.worldDone);
		// With world1End set, next requests 224 and sets the static worldDone.
		s.ui.world1End = true;
		s.ui.selectGame();
		s.ui.next();
		Assert.Equal(224, Application.levelRequested);
		Assert.True(Lep_Main_UI.worldDone);
	}

	[Fact]
	public void Job8_the_first_bump_gives_a_star_and_every_bump_stops_the_jump() {
		Stage();
		// The box's star starts inactive, so its activation shows the bump's reward.
		var box = Make("Box", tag: "Box");
		var star = new GameObject("BoxStar");
		star.SetActive(false);
		var script = box.AddComponent<lep_Box>();
		script.boxanim = box.AddComponent<Animator>();
		script.star = star;
		script.empty = new Sprite();
		script.MainBox = box.AddComponent<SpriteRenderer>();
		Run(Dt);
		// Two bumps from below. Each one cancels the jump, but only the first adds a star, so the
		// saved count stays 1.
		for (int bump = 0; bump < 2; bump++) {
			s.mover.notGrounded();
			Jump();
			s.player.SendMessage("OnCollisionEnter2D", new Collision2D(Col(box)));
			Run(Dt);
			Assert.Equal(0, Velocity.y);
			Assert.Equal(1, PlayerPrefs.GetInt("stars"));
			Assert.True(star.activeSelf);
		}
		// The box is left showing its empty sprite with the HitBox trigger set, and the star goes
		// off within 2.5 s.
		Assert.Same(script.empty, script.MainBox.sprite);
		Assert.Contains("HitBox", script.boxanim.triggers);
		Run(2.5f);
		Assert.False(star.activeSelf);
	}

	[Fact]
	public void Job9_title_counters_opening_and_AddBit() {
		// Seven saved stars and level 250 give the title "Stage 2 - 6" and a star counter of 7.
		// AddBit raises the ammo from 3 to 4.
		PlayerPrefs.SetInt("stars", 7);
		Stage(250, ammo: 3);
		Assert.Equal("Stage 2 - 6", s.ui.staqeText.Text);
		Assert.Equal("7", s.ui.starsCounter.Text);
		s.mover.AddBit();
		Run(Dt);
		Assert.Equal("4", s.ui.ammoCounter.Text);
		// Pressing N requests level 251. The next frame, with the request cleared, requests
		// nothing more.
		Input.keys.Add(KeyCode.N);
		Input.keysDown.Add(KeyCode.N);
		Run(Dt);
		Assert.Equal(251, Application.levelRequested);
		Application.levelRequested = null;
		Run(Dt);
		Assert.Null(Application.levelRequested);
		Input.keys.Clear();
		// At 1.6 s the top black is fading and the starting panel is shown. Two seconds later the
		// panel is hidden and disabled, and the black is fully clear.
		Run(1.6f);
		Assert.True(s.ui.topBlackBG.Opacity < 1 && s.ui.startingPanel.IsVisible);
		Run(2);
		Assert.False(s.ui.startingPanel.IsVisible || s.ui.startingPanel.IsEnabled);
		Assert.True(s.ui.topBlackBG.Opacity <= 0);
	}

	[Fact]
	public void Job9_buySkip_spends_30_stars_and_skips_or_shows_the_message() {
		// With 29 stars, one short of 30, buySkip shows the message for less than two seconds and
		// spends nothing.
		PlayerPrefs.SetInt("stars", 29);
		Stage(226);
		s.ui.buySkip();
		Assert.True(s.ui.message_Panel.IsVisible);
		Run(2);
		Assert.False(s.ui.message_Panel.IsVisible);
		Assert.Equal(29, PlayerPrefs.GetInt("stars"));

		// With 30 stars, all of them are spent and Lep_Stage_1 is saved as 2. Level 227 is
		// requested only after half a second.
		PlayerPrefs.SetInt("stars", 30);
		s.ui.buySkip();
		Assert.Equal(0, PlayerPrefs.GetInt("stars"));
		Assert.Equal(2, PlayerPrefs.GetInt("Lep_Stage_1"));
		Assert.Null(Application.levelRequested);
		Run(0.5f);
		Assert.Equal(227, Application.levelRequested);
	}
}
