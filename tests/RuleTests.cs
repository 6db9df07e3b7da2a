/*
 * Each test loads a scene through Play's helpers, sets a component field or static light state
 * directly, advances frames with Host.Step or Wait, then asserts on positions, gauge values,
 * objects found by name, or the console text that Play's constructor captures in output and
 * errors.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Play {

	[Fact]
	public void Patrol_RAN_parks_at_the_last_point_and_RANDOM_moves_between_points () {
		Load("Stage1Scene");
		LightPatrol patrol = Get<LightPatrol>("PatrolLight");
		patrol.type = LightPatrol.PatrolPattern.RAN;
		Wait(7);
		Assert.Equal(new Vector3(6, 2, -3), patrol.transform.position);
		patrol.type = LightPatrol.PatrolPattern.RANDOM;
		HashSet<Vector2> reached = new HashSet<Vector2>();
		for (int i = 0; i < 1500; i++) {
			Host.Step();
			// Route points are Vector2s matched against the patrol's x and z, with exact equality,
			// so only frames that land precisely on a point add to the set.
			reached.UnionWith(System.Array.FindAll(patrol.Route.point, p => p.x == patrol.transform.position.x && p.y == patrol.transform.position.z));
		}
		Assert.True(reached.Count >= 2);
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void Timer_ON_and_OFF_switch_once_after_Interval () {
		foreach (LightTimerSwitch.TimerMode mode in new[] { LightTimerSwitch.TimerMode.ON, LightTimerSwitch.TimerMode.OFF }) {
			// Host.Load without a step lets the mode and Interval be set before the scene's Starts
			// run.
			Host.Load("Stage1Scene");
			LightTimerSwitch timer = Get<LightTimerSwitch>("TimerLight");
			timer.timerMode = mode;
			timer.Interval = 10;
			if (mode == LightTimerSwitch.TimerMode.ON) LightOrLamp.LightOn(1); else LightOrLamp.LightOff(1);
			// After 9 steps the light still holds the state set above; after 59 in total it must
			// have flipped.
			Host.Step(9);
			Assert.Equal(mode == LightTimerSwitch.TimerMode.OFF, LightOrLamp.IsLighting(1));
			Host.Step(50);
			Assert.Equal(mode == LightTimerSwitch.TimerMode.ON, LightOrLamp.IsLighting(1));
		}
	}

	[Fact]
	public void Lamp_takes_1_in_its_outer_ring_and_nothing_out_of_reach_or_off () {
		Load("Stage1Scene");
		Transform player = Get<Transform>("Player");
		LifeGauge gauge = Get<LifeGauge>("LifeGauge");
		// The first step settles the new position; the change is measured across the second step
		// alone.
		float Change (float x) {
			player.position = new Vector3(x, 0.1f, 2);
			Host.Step();
			float before = gauge.currentLifeGauge;
			Host.Step();
			return gauge.currentLifeGauge - before;
		}
		Assert.Equal(-1, Change(-1));
		Assert.Equal(0.5f, Change(0));
		LightOrLamp.LightOff(0);
		Assert.Equal(0.5f, Change(-2));
	}

	[Fact]
	public void Scythe_that_hits_nothing_is_gone_after_8_seconds () {
		Load("Stage1Scene");
		Wait(1);
		// A right-button click at one second; the scythe must survive 7.5 more seconds and be gone
		// by 8.1.
		Click(100, 550, 1);
		Wait(7.5f);
		Assert.NotNull(GameObject.Find("Scythe(Clone)"));
		Wait(0.6f);
		Assert.Null(GameObject.Find("Scythe(Clone)"));
	}

	[Fact]
	public void Pages_stop_at_MINPAGE_and_MAXPAGE () {
		Load("StageSelectScene");
		// Clicking left on the first page leaves the camera at 0; three right clicks reach 30 and
		// stop there.
		Click(50, 300);
		Wait(1);
		Assert.Equal(0, Camera.main.transform.position.x);
		for (int i = 0; i < 3; i++) {
			Click(750, 300);
			Wait(1);
		}
		Assert.Equal(30, Camera.main.transform.position.x);
	}

	[Fact]
	public void Gauge_shows_danger_under_70_and_dead_at_0 () {
		Load("Stage1Scene");
		LifeGauge gauge = Get<LifeGauge>("LifeGauge");
		foreach ((float life, bool danger, bool dead) in new[] { (100f, false, false), (50f, true, false), (0f, true, true) }) {
			gauge.currentLifeGauge = life;
			Host.Step();
			// Each icon counts as shown when GameObject.Find locates it.
			Assert.Equal((danger, dead), (GameObject.Find("IconDanger") != null, GameObject.Find("IconDead") != null));
		}
	}

	[Fact]
	public void A_sound_name_with_no_clip_logs_an_error_and_plays_nothing () {
		Host.Load("StaffRollScene");
		// The private BGMName is replaced before the first step runs.
		typeof(BGM).GetField("BGMName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Get<BGM>("BGM"), "NoTrack");
		Host.Step();
		AudioManager.Instance.PlaySE("NoSound");
		Assert.Contains("NoTrack is nothing", errors.ToString());
		Assert.Contains("NoSound is nothing", errors.ToString());
		Assert.DoesNotContain("play", output.ToString());
		Assert.DoesNotContain("one shot", output.ToString());
	}
}
