/*
 * Tests pickups, the shield, breakable blocks, the moving-platform ray and the 2D aim. It sends
 * Unity messages straight to their objects and reads back renderer and collider states, object
 * counts by tag, layers, facing and the messages Told records.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Host {
	[Fact]
	public void Job10_pickups_hide_tell_the_player_once_and_come_back() {
		var player = Make("Player", tag: "Player");
		var told = player.AddComponent<Told>();
		var shield = Make("ShieldPickup");
		shield.AddComponent<SpriteRenderer>();
		shield.AddComponent<ShieldOn>().shieldObj = shield;
		var god = Make("GodPickup");
		god.AddComponent<godMode>().thisRend = god.AddComponent<SpriteRenderer>();
		Run(Dt);
		// Each pickup is entered twice. The player is told once per pickup, two sounds play, and
		// both pickups end hidden with their colliders off.
		foreach (var pickup in new[] { shield, god }) {
			pickup.SendMessage("OnTriggerEnter2D", Col(player));
			pickup.SendMessage("OnTriggerEnter2D", Col(player));
			Assert.False(pickup.GetComponent<SpriteRenderer>().enabled || Col(pickup).enabled);
		}
		Assert.Equal(new[] { "shieldOn", "godModeOn" }, told.got);
		Assert.Equal(2, AudioSource.clipsPlayed.Count);
		// After 5.1 s both pickups are shown again with their colliders back on.
		Run(5.1f);
		foreach (var pickup in new[] { shield, god })
			Assert.True(pickup.GetComponent<SpriteRenderer>().enabled && Col(pickup).enabled);
	}

	[Fact]
	public void Job10_the_shield_destroys_the_listed_enemies_and_flashes_off() {
		var shield = Make("Shield");
		var anim = shield.AddComponent<Animator>();
		var script = shield.AddComponent<Shield>();
		script.redEnemyDead = Fx("Red");
		script.enemyDead = Fx("Dead");
		script.zombieDead = Fx("ZombieDead");
		Run(Dt);
		// Of the six objects that touch the shield, the five named ones are destroyed and Rock is
		// left.
		foreach (var name in new[] { "ENEMY", "ENEMY2", "ENEMY3", "ENEMYZ", "Zombie Box", "Rock" })
			shield.SendMessage("OnTriggerEnter2D", Col(Make(name)));
		foreach (var name in new[] { "ENEMY", "ENEMY2", "ENEMY3", "ENEMYZ", "Zombie Box" })
			Assert.Null(GameObject.Find(name));
		Assert.NotNull(GameObject.Find("Rock"));
		// Counts are prefab plus clones: 2 red, 1 plain and 2 zombie death effects, five in all,
		// one per destroyed enemy.
		Assert.Equal(new[] { 3, 2, 3 }, new[] { Count("Red"), Count("Dead"), Count("ZombieDead") });
		// shieldFlash sets the Flash trigger. The shield stays active at 2.9 s and is off by 3.1
		// s.
		shield.SendMessage("shieldFlash");
		Assert.Contains("Flash", anim.triggers);
		Run(2.9f);
		Assert.True(shield.activeSelf);
		Run(0.2f);
		Assert.False(shield.activeSelf);
	}

	[Fact]
	public void Job11_blocks_break_on_a_head_or_a_bullet_only() {
		var player = new GameObject("Player");
		var told = player.AddComponent<Told>();
		var head = Make("Head", tag: "Head");
		head.transform.parent = player.transform;
		var crumbs = Fx("Crumbs");
		var block = Make("Block");
		block.AddComponent<earthyBlock>().blockEffect = crumbs;
		var wall = Make("Wall");
		wall.AddComponent<earthyBlockCol>().blockEffect = crumbs;
		// The block ignores the player's own collider and breaks on the Head trigger. The wall
		// ignores the head and breaks on a Bullet.
		block.SendMessage("OnTriggerEnter2D", player.AddComponent<BoxCollider2D>());
		wall.SendMessage("OnCollisionStay2D", new Collision2D(Col(head)));
		Assert.True(block.activeSelf && wall.activeSelf);
		block.SendMessage("OnTriggerEnter2D", Col(head));
		wall.SendMessage("OnCollisionStay2D", new Collision2D(Col(Make("Shot", tag: "Bullet"))));
		Assert.False(block.activeSelf || wall.activeSelf);
		// The Crumbs prefab plus one clone per break gives 3. The player, as parent of the head,
		// receives stopJumping once.
		Assert.Equal(3, Count("Crumbs"));
		Assert.Equal(new[] { "stopJumping" }, told.got);
	}

	[Fact]
	public void Job12_a_moving_platform_above_goes_to_layer_17_while_it_is_the_hit() {
		// The ray starts at the origin, with the platform 3 units above it.
		new GameObject("Feet").AddComponent<platformRay>();
		var platform = Make("MOVING PLATFORM", 0, 3);
		Run(Dt);
		Assert.Equal(17, platform.layer);
		// A crate at 1.5 lies between the ray and the platform, so the platform drops back to
		// layer 0. It returns to 17 once the crate is inactive.
		var crate = Make("Crate", 0, 1.5f);
		Run(Dt);
		Assert.Equal(0, platform.layer);
		crate.SetActive(false);
		Run(Dt);
		Assert.Equal(17, platform.layer);
		// At a height of 5 the platform is no longer put on layer 17.
		platform.transform.position = new Vector3(0, 5, 0);
		Run(Dt);
		Assert.Equal(0, platform.layer);
	}

	[Fact]
	public void Job13_the_aim_turns_its_up_to_the_target_unless_told_not_to_follow() {
		var aim = new GameObject("Aim").AddComponent<lookAt2D>();
		aim.target = new GameObject("Touch").transform;
		// A target at (5, 0) turns the aim's up axis onto +x.
		aim.target.position = new Vector3(5, 0, 0);
		Run(Dt);
		Assert.Equal(1, aim.transform.up.x, 3);
		// After notFollow, moving the target above leaves the aim unchanged. After follow, one
		// frame turns its up axis onto +y.
		aim.notFollow();
		aim.target.position = new Vector3(0, 5, 0);
		Run(Dt);
		Assert.Equal(1, aim.transform.up.x, 3);
		aim.follow();
		Run(Dt);
		Assert.Equal(1, aim.transform.up.y, 3);
	}
}
