using UnityEngine;
using Xunit;

public class RunnerTests : Host {
	/// <summary>
	/// Created once per test, so gameOver messages from several runners gather in one list.
	/// </summary>
	Told finish;

	PlayerLimits Runner() {
		finish ??= new GameObject("FinishLine").AddComponent<Told>();
		var go = Make("Runner");
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<AudioSource>();
		var runner = go.AddComponent<PlayerLimits>();
		runner.anim = go.AddComponent<Animator>();
		runner.finishLine = finish.gameObject;
		runner.smacks = new[] { Fx("Smack") };
		runner.playerMort = Fx("Body");
		runner.playerSprite = new GameObject("Sprite");
		runner.fireworks = Fx("Fireworks");
		Run(Dt);
		return runner;
	}

	/// <summary>
	/// Holds the button down or up for a single frame.
	/// </summary>
	static void Tap(bool down) {
		Input.mouseDown = down;
		Input.mouseUp = !down;
		Run(Dt);
	}

	[Fact]
	public void Job18_a_released_tap_starts_the_run_and_a_tap_flips_gravity_once_per_ground_contact() {
		// Gravity starts at -30. Pressing alone does not start the run. Releasing starts it, and
		// after one second the runner is near x 1.
		var runner = Runner();
		Assert.Equal(-30, Physics2D.gravity.y);
		Tap(true);
		Assert.False(runner.started || runner.gravIsUp);
		Tap(false);
		Run(1);
		Assert.Equal(1, runner.transform.position.x, 1);
		// A press flips gravity to +30. A second press before touching the ground leaves it there.
		// After a Ground contact the next press flips it back, which gives two triggers and two
		// sound plays.
		Tap(true);
		Assert.Equal(30, Physics2D.gravity.y);
		Tap(true);
		Assert.Equal(30, Physics2D.gravity.y);
		runner.SendMessage("OnTriggerEnter2D", Col(Make("Floor", tag: "Ground")));
		Tap(true);
		Assert.Equal(-30, Physics2D.gravity.y);
		Assert.Equal(new[] { "GravUp", "GravDown" }, runner.anim.triggers);
		Assert.Equal(2, runner.GetComponent<AudioSource>().plays);

		var guard = Make("Guard", tag: "Guard");
		var told = guard.AddComponent<Told>();
		// Touching a Guard sends Hit to the guard's object.
		runner.SendMessage("OnTriggerEnter2D", Col(guard));
		Assert.Equal(new[] { "Hit" }, told.got);
	}

	[Fact]
	public void Job18_a_border_or_the_screen_edge_kills_once() {
		var edge = Runner();
		// Placing the runner at y 8 kills it within one frame, and it is put back at 7.5.
		edge.transform.position = new Vector3(0, 8, 0);
		Run(Dt);
		var border = Runner();
		// The border runner is killed by the trigger and then hit again. It still ends up with a
		// single death.
		border.SendMessage("OnTriggerEnter2D", Col(Make("Border", tag: "Border")));
		border.playerHit();
		foreach (var runner in new[] { edge, border })
			Assert.False(runner.gameObject.activeSelf || Col(runner.gameObject).enabled || runner.playerSprite.activeSelf);
		Assert.Equal(7.5f, edge.transform.position.y);
		Assert.True(border.GetComponent<Rigidbody2D>().isKinematic);
		// Each runner has its own Smack and Body prefabs. Two prefabs plus one clone per death
		// gives 4 of each.
		Assert.Equal(new[] { "gameOver", "gameOver" }, finish.got);
		// Each runner has its own prefabs, and each death spawns one of both.
		Assert.Equal(new[] { 4, 4 }, new[] { Count("Smack"), Count("Body") });
	}

	[Fact]
	public void Job18_a_win_spawns_fireworks_and_runs_on_for_two_seconds_at_speed_3() {
		var runner = Runner();
		// The win adds one fireworks clone to its prefab. The run was never started by a tap, so
		// the x of about 6 after three seconds is two seconds at speed 3.
		runner.playerWin();
		Assert.Equal(2, Count("Fireworks"));
		Run(3);
		Assert.Equal(6, runner.transform.position.x, 1);
	}

	[Fact]
	public void Job19_props_spin_float_drag_and_stop() {
		var spin = new GameObject("Spinner").AddComponent<GraviSpinObject>();
		spin.gameobject = spin.gameObject;
		// 90 degrees a second for one second turns the spinner's forward axis onto +x.
		spin.speed = 90;
		var cube = new GameObject("Cube").AddComponent<cubeFloat>();
		var joy = new GameObject("Joy").AddComponent<PlayerJoyControl>();
		Input.axes["Mouse X"] = 0.5f;
		Input.axes["Mouse Y"] = -0.25f;
		Run(1);
		Assert.Equal(1, (spin.transform.rotation * Vector3.forward).x, 3);
		// Gravity stays at -10 and the joystick stays still until the mouse is held. Then
		// changeGrav sets gravity to 0.1, and the joystick takes the mouse axes as its position.
		Assert.Equal(-10, Physics.gravity.y);
		Assert.Equal(0, joy.transform.position.x);
		Input.mouseHeld = true;
		cube.changeGrav();
		Run(Dt);
		Assert.Equal(0.1f, Physics.gravity.y);
		Assert.Equal(new Vector3(0.5f, -0.25f, 0), joy.transform.position);
		new GameObject("Stopper").AddComponent<stopIT>().stpp();
		Assert.True(graviSimpleMove.stoped);
	}

	[Fact]
	public void Job20_each_car_steps_through_its_lanes_and_stops_on_the_lane() {
		var r = new GameObject("Road").AddComponent<road>();
		r.car1 = new GameObject("Car1");
		r.car1.transform.position = new Vector3(-2.8f, 0, 0);
		r.car2 = new GameObject("Car2");
		r.car2.transform.position = new Vector3(0.58f, 0, 0);
		r.anim1 = r.car1.AddComponent<Animator>();
		r.anim2 = r.car2.AddComponent<Animator>();
		r.roadAnim = r.gameObject.AddComponent<Animator>();
		r.skids = new[] { new AudioClip() };
		float Car1() => r.car1.transform.position.x;

		// Each press moves car 1 one lane: from -2.8 to -1.68 and -0.55, then back through -1.68
		// to -2.8. Two seconds per press is enough to arrive. Only a Right and a Left trigger are
		// recorded, and four skid clips are played.
		var lanes = new[] { -1.68f, -0.55f, -1.68f, -2.8f };
		foreach (float lane in lanes) {
			r.Car1_MoveCounter();
			Run(2);
			Assert.Equal(lane, Car1());
		}
		Assert.Equal(new[] { "Right", "Left" }, r.anim1.triggers);
		Assert.Equal(4, AudioSource.clipsPlayed.Count);
		// Car 1 is moved to -2 by hand during a press, and it stays at -2 for the next second.
		r.Car1_MoveCounter();
		r.car1.transform.position = new Vector3(-2, 0, 0);
		Run(1);
		Assert.Equal(-2, Car1());
		// lane_1 then lane_2 end on -1.68. After lane_3 and lane_2 the direction counter reads 3.
		r.lane_1();
		r.lane_2();
		Run(2);
		Assert.Equal(-1.68f, Car1());
		r.lane_3();
		Run(2);
		r.lane_2();
		Assert.Equal(3, r.directionCounter);

		// Car 2 starts at 0.58 and goes through 1.63 and 2.78, then back through 1.63 to 0.58.
		foreach (var (press, lane) in new (System.Action, float)[] { (r.Car1_MoveCounter2, 1.63f), (r.lane_6, 2.78f), (r.lane_5, 1.63f), (r.lane_4, 0.58f) }) {
			press();
			Run(2);
			Assert.Equal(lane, r.car2.transform.position.x);
		}

		// Both cooldowns are cleared, and killRoad disables the road's animator.
		r.cooldownBool = r.cooldownBool2 = true;
		r.cooledDown();
		r.cooledDown2();
		r.killRoad();
		Assert.False(r.cooldownBool || r.cooldownBool2 || r.roadAnim.enabled);
	}
}
