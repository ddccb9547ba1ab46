/*
 * Tests the enemy scripts by calling their hit methods and sending Unity messages straight to
 * them. The outcome is read back from three places: whether the enemy object is still active, how
 * many effect objects exist for each tag, and the "stars" count saved in PlayerPrefs. Host's
 * constructor clears state before each test, and Run advances whole frames of Dt, so patrol and
 * timer positions can be checked against exact numbers.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Host {
	/// <summary>
	/// Each enemy sits on its own object tagged "Enemy" with a BoxCollider2D from Make, and its
	/// effect fields are set on the returned component.
	/// </summary>
	static T Enemy<T>() where T : MonoBehaviour, new() => Make("Enemy", tag: "Enemy").AddComponent<T>();

	[Fact]
	public void Job4_hits_take_lives_and_a_kill_turns_off_and_gives_a_star() {
		// All four enemies in this test share the same Smash and Star prefabs, so the counts at
		// the end add up over every hit. Each prefab counts one by itself.
		var smash = Fx("Smash");
		var star = Fx("Star");
		var devil = Enemy<lep_Devil>();
		devil.enemySmash = smash;
		devil.star = star;
		devil.key = Fx("Key");
		// The devil stays active after two plain hits and is off after the third. That kill adds
		// one key clone to the Key prefab, which is why the count is 2.
		devil.Attack();
		devil.Attack();
		Assert.True(devil.gameObject.activeSelf);
		devil.Attack();
		Assert.False(devil.gameObject.activeSelf);
		Assert.Equal(2, Count("Key"));

		var enemy = Enemy<lep_Enemy>();
		enemy.enemySmash = smash;
		enemy.star = star;
		// A single rocket hit is enough to deactivate a lep_Enemy.
		enemy.RocketAttack();
		Assert.False(enemy.gameObject.activeSelf);

		var fire = Enemy<fireEnemy>();
		fire.enemySmash = smash;
		fire.star = star;
		// A fireEnemy survives a plain hit, but a rocket hit turns it off.
		fire.Attack();
		Assert.True(fire.gameObject.activeSelf);
		fire.RocketAttack();
		Assert.False(fire.gameObject.activeSelf);

		var small = Enemy<lep_Enemy2>();
		small.enemySmash = smash;
		small.Attack();
		Assert.False(small.gameObject.activeSelf);
		// There are seven hits in all, each giving one smash: devil 3, lep_Enemy 1, fireEnemy 2,
		// lep_Enemy2 1. That makes 1 + 7 smash objects. Three of the kills had a star prefab set,
		// which gives 1 + 3 star objects and a saved total of 3. lep_Enemy2 was given no star.
		Assert.Equal(1 + 7, Count("Smash"));
		Assert.Equal(1 + 3, Count("Star"));
		Assert.Equal(3, PlayerPrefs.GetInt("stars"));
	}

	[Fact]
	public void Job4_a_rocket_kill_of_the_devil_drops_no_key() {
		var devil = Enemy<lep_Devil>();
		devil.enemySmash = Fx("Smash");
		devil.star = Fx("Star");
		devil.key = Fx("Key");
		// A rocket kill still gives a star and adds to the saved count, but the Key prefab is the
		// only Key object left, so no key was dropped.
		devil.RocketAttack();
		Assert.False(devil.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("stars"));
		Assert.Equal(1, Count("Key"));
	}

	[Fact]
	public void Job5_patrols_turn_at_maxAmount_and_flip_their_facing() {
		// All three patrollers step 0.25 per frame and turn at maxAmount 1.
		var right = Make("Patroller").AddComponent<LepEnemy>();
		var left = Make("Patroller2").AddComponent<Lep_Enemy_2>();
		var up = Make("Floater").AddComponent<GraviEnemysimpleEnemy>();
		// Horz and Vert pick the axis: the two Lep patrollers move along x and the floater moves
		// along y.
		right.Horz = left.Horz = up.Vert = true;
		right.maxAmount = left.maxAmount = up.maxAmount = 1;
		right.step = left.step = up.step = 0.25f;
		right.spriteIMG = new GameObject("Img").AddComponent<SpriteRenderer>();
		left.spriteIMG = new GameObject("Img2").AddComponent<SpriteRenderer>();
		// After one frame Lep_Enemy_2's sprite already faces -x, because it patrols toward
		// negative x.
		Run(Dt);
		Assert.True((left.spriteIMG.transform.rotation * Vector3.right).x < -0.99f);
		// Four frames at 0.25 reach the turn point at 1, or -1 for the left-moving patroller.
		// Equality is exact because 0.25 and Dt are exact binary fractions.
		Run(3 * Dt);
		Assert.Equal(1, right.transform.position.x);
		Assert.Equal(-1, left.transform.position.x);
		Assert.Equal(1, up.transform.position.y);
		// The fifth frame steps back to 0.75, and both sprites are now flipped to face the new
		// direction.
		Run(Dt);
		Assert.Equal(0.75f, right.transform.position.x);
		Assert.Equal(-0.75f, left.transform.position.x);
		Assert.Equal(0.75f, up.transform.position.y);
		Assert.True((right.spriteIMG.transform.rotation * Vector3.right).x < -0.99f);
		Assert.True((left.spriteIMG.transform.rotation * Vector3.right).x > 0.99f);
	}

	[Fact]
	public void Job5_fireJumper_rises_while_the_player_is_in_range_until_cancelTime_and_again_after_5_s() {
		// With cancelTime 4, one frame without the player in range leaves the jumper at height 0.
		var jumper = Make("FireJumper").AddComponent<fireJumper>();
		var player = Col(Make("Player", tag: "Player"));
		jumper.cancelTime = 4;
		Run(Dt);
		Assert.Equal(0, jumper.transform.position.y);
		// Sends the stay message before every frame, as the engine would while the colliders
		// overlap. The epsilon matches the one in Host.Run.
		void Stay(float seconds) {
			for (float t = 0; t < seconds - 1e-4f; t += Dt) {
				jumper.SendMessage("OnTriggerStay2D", player);
				Run(Dt);
			}
		}
		// After 4.5 s in range the height is about 4, so the rising ended at cancelTime. Another 5
		// s brings it to about 8.
		Stay(4.5f);
		Assert.Equal(4, jumper.transform.position.y, 1);
		Stay(5);
		Assert.Equal(8, jumper.transform.position.y, 1);
	}

	[Fact]
	public void Job5_AiZ_chases_pauses_on_a_touch_and_is_held_at_spawn_while_the_player_is_dead() {
		// The player stands at x 10 and the zombie starts at 0, about 3 units from it after one
		// second of chasing.
		var player = Make("Player", 10, 0, "Player");
		var zombie = Make("Zombie").AddComponent<AiZ>();
		zombie.target = player.transform;
		Run(1);
		Assert.Equal(3, zombie.transform.position.x, 2);
		// A touch from the player holds the zombie at 3 for 1.5 s. Within the next second it moves
		// past 3.5 again.
		zombie.SendMessage("OnTriggerEnter2D", Col(player));
		Run(1.5f);
		Assert.Equal(3, zombie.transform.position.x, 2);
		Run(1);
		Assert.True(zombie.transform.position.x > 3.5f);

		// For a stalker, the enter message clears stopChaser. Once the static
		// playerControls.isDead is set, a single frame puts the zombie back at x 0.
		zombie.stalker = true;
		zombie.stopChaser = true;
		zombie.SendMessage("OnTriggerEnter2D", Col(player));
		Assert.False(zombie.stopChaser);
		playerControls.isDead = true;
		Run(Dt);
		Assert.Equal(0, zombie.transform.position.x);
	}
}
