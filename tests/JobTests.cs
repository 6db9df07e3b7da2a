using UnityEngine;
using Xunit;

// One short test a job of ../shared/jobs.md, in its order.
public class JobTests : Play {

	[Fact]
	public void Title_fades_in_shrinks_blinks_and_PressStart_leads_on () {
		Load("TitleScene");
		SpriteRenderer logo = Get<SpriteRenderer>("TeamLogo"), back = Get<SpriteRenderer>("BackPic"), press = Get<SpriteRenderer>("PressStart");
		Wait(1);
		Assert.True(logo.color.a >= 1 && !back.enabled);
		Wait(0.8f);
		Assert.InRange(logo.color.a, 0.01f, 0.99f);
		Wait(1.2f);
		Assert.True(back.color.a >= 1);
		Assert.InRange(Get<Transform>("TitleLogo").localScale.x, 1.5f, 9.5f);
		Wait(1);
		Assert.Equal(1, Get<Transform>("TitleLogo").localScale.x);
		Assert.False(press.enabled);
		Wait(1.2f);
		Assert.True(press.enabled);
		Wait(0.5f);
		Assert.False(press.enabled);
		Click(100, 500);
		Wait(1.1f);
		Assert.Equal("TitleScene", Host.scene);
		Click(400, 150);
		Assert.Contains("one shot Select", output.ToString());
		Wait(1.1f);
		Assert.Equal("StageSelectScene", Host.scene);
	}

	[Fact]
	public void Stage_select_pages_by_arrows_and_ignores_clicks_while_moving () {
		Load("StageSelectScene");
		Click(750, 300);
		Click(750, 300);
		Wait(1);
		Assert.Equal(new Vector3(15, 0, -10), Camera.main.transform.position);
		Assert.True(Get<SpriteRenderer>("LeftArrow").enabled && Get<SpriteRenderer>("RightArrow").enabled);
		Click(750, 300);
		Wait(1);
		Assert.Equal(30, Camera.main.transform.position.x);
		Assert.False(Get<SpriteRenderer>("RightArrow").enabled);
		Click(50, 300);
		Wait(1);
		Assert.Equal(15, Camera.main.transform.position.x);
	}

	[Fact]
	public void Stage_button_sets_NowStage_and_loads_its_scene () {
		Load("StageSelectScene");
		Click(750, 300);
		Wait(1);
		Click(400, 350);
		Assert.Equal(2, GameManager.NowStage);
		Wait(1.1f);
		Assert.Equal("Stage2Scene", Host.scene);
	}

	[Fact]
	public void Staff_roll_opens_and_any_click_goes_back () {
		Load("StageSelectScene");
		Click(400, 100);
		Wait(1.1f);
		Assert.Equal("StaffRollScene", Host.scene);
		Click(123, 456);
		Wait(1.1f);
		Assert.Equal("StageSelectScene", Host.scene);
	}

	[Fact]
	public void Player_turns_and_walks_to_the_click_and_a_Block_stops_it () {
		Load("Stage1Scene");
		Transform player = Get<Transform>("Player");
		Click(300, 250);
		Wait(0.5f);
		Near(0.8f, player.forward.x);
		Near(0.6f, player.forward.z);
		Near(-6 + 0.8f * 1.5f, player.position.x);
		Wait(1.5f);
		Near(-2, player.position.x);
		Near(-1, player.position.z);
		player.position = new Vector3(-6, 0.1f, -4);
		Click(400, 100);
		Wait(2);
		Assert.InRange(player.position.x, -3.56f, -3.44f);
	}

	[Fact]
	public void Touching_the_Human_clears_the_stage () {
		GameManager.Rezalt = 0;
		Load("Stage1Scene");
		Click(700, 500);
		Wait(5);
		Assert.Contains("one shot HitHuman", output.ToString());
		Assert.Equal(1, GameManager.Rezalt);
		Assert.Equal("Stage1Scene", Host.scene);
		Wait(3);
		Assert.Equal("Rezalt_Stage", Host.scene);
	}

	[Fact]
	public void Lamp_cone_fits_its_radius_and_drains_3_a_step_underneath () {
		Load("Stage1Scene");
		Light lamp = Get<Light>("Lamp");
		Assert.Equal(4, lamp.range);
		Near(73.74f, lamp.spotAngle);
		Click(300, 400);
		Wait(3);
		LifeGauge gauge = Get<LifeGauge>("LifeGauge");
		float before = gauge.currentLifeGauge;
		Host.Step();
		Assert.Equal(before - 3, gauge.currentLifeGauge);
	}

	[Fact]
	public void Switch_toggles_its_lights_only_within_reach () {
		Load("Stage1Scene");
		Click(200, 400);
		Assert.True(LightOrLamp.IsLighting(0));
		Assert.Equal(Color.red, Get<Renderer>("Switch").material.color);
		Wait(3);
		Click(200, 400);
		Host.Step();
		Assert.False(Get<Light>("Lamp").enabled);
		Assert.Equal(Color.green, Get<Renderer>("Switch").material.color);
	}

	[Fact]
	public void Timed_LOOP_light_toggles_every_Interval_steps () {
		Load("Stage1Scene");
		bool start = LightOrLamp.IsLighting(1);
		Host.Step(98);
		Assert.Equal(start, LightOrLamp.IsLighting(1));
		Host.Step();
		Assert.Equal(!start, LightOrLamp.IsLighting(1));
		Host.Step(100);
		Assert.Equal(start, LightOrLamp.IsLighting(1));
	}

	[Fact]
	public void Patrol_LOOP_goes_round_its_route_and_stops_while_off () {
		Load("Stage1Scene");
		Wait(3.1f);
		Assert.True(At("PatrolLight").x > 3 && At("PatrolLight").z == -3);
		Wait(3.1f);
		Assert.True(At("PatrolLight").x < 6 && At("PatrolLight").z > -3);
		LightOrLamp.LightOff(2);
		Vector3 stopped = At("PatrolLight");
		Wait(1);
		Assert.Equal(stopped, At("PatrolLight"));
	}

	[Fact]
	public void Homing_light_follows_the_player_on_x_z_while_lit () {
		Load("Stage1Scene");
		Vector3 start = At("HomingLight") - At("Player");
		Wait(2);
		Vector3 now = At("HomingLight") - At("Player");
		Near(new Vector2(start.x, start.z).magnitude - 1, new Vector2(now.x, now.z).magnitude);
		Assert.Equal(2, At("HomingLight").y);
		LightOrLamp.LightOff(3);
		now = At("HomingLight");
		Wait(1);
		Assert.Equal(now, At("HomingLight"));
	}

	[Fact]
	public void Scythe_spins_toward_the_right_click_and_flips_the_switch_it_hits () {
		Load("Stage1Scene");
		Click(200, 400, 1);
		Assert.Null(GameObject.Find("Scythe(Clone)"));
		Wait(1);
		Click(200, 400, 1);
		Transform blade = GameObject.Find("Scythe(Clone)").transform;
		Wait(0.2f);
		Assert.NotEqual(0, blade.GetChild(0).rotation.eulerAngles.x);
		Assert.True(LightOrLamp.IsLighting(0));
		Wait(2);
		Assert.False(LightOrLamp.IsLighting(0));
		Assert.Null(GameObject.Find("Scythe(Clone)"));
	}

	[Fact]
	public void Life_gauge_regains_scales_its_bar_and_ends_the_stage_below_zero () {
		GameManager.Rezalt = 1;
		Load("Stage1Scene");
		LifeGauge gauge = Get<LifeGauge>("LifeGauge");
		Host.Step();
		Assert.Equal(101, gauge.currentLifeGauge);
		Near(6 * 101 / 180f, gauge.transform.localScale.x);
		gauge.currentLifeGauge = -10;
		Host.Step();
		Assert.Equal(0, GameManager.Rezalt);
		Wait(2.1f);
		Assert.Equal("Rezalt_Stage", Host.scene);
		GameObject failed = GameObject.Find("Failed");
		Host.Step();
		Assert.Same(failed, GameObject.Find("Failed"));
	}

	[Fact]
	public void Result_shows_clear_or_failed_and_its_buttons_lead_on () {
		GameManager.Rezalt = 1;
		GameManager.NowStage = 3;
		Load("Rezalt_Stage");
		GUI.Drawn label = GUI.drawn.Find(d => d.text != "texture");
		Assert.Equal(("クリアー", 200), (label.text, label.fontSize));
		Assert.NotNull(GameObject.Find("Clear"));
		Assert.Null(GameObject.Find("Failed"));
		GameManager.Rezalt = 0;
		Host.Step();
		Assert.Contains(GUI.drawn, d => d.text == "失敗");
		Assert.NotNull(GameObject.Find("Failed"));
		Click(200, 150);
		Wait(5.1f);
		Assert.Equal("Stage3Scene", Host.scene);
		Load("Rezalt_Stage");
		Click(600, 150);
		Wait(5.1f);
		Assert.Equal("StageSelectScene", Host.scene);
	}

	[Fact]
	public void Each_scene_stops_the_last_track_and_plays_its_own () {
		Load("StaffRollScene");
		Assert.Contains("play StaffRoll (loop)", output.ToString());
		Click(400, 300);
		Wait(1.1f);
		string said = output.ToString();
		int stop = said.IndexOf("stop StaffRoll");
		Assert.True(stop > 0 && said.IndexOf("play StageSelect (loop)") > stop);
	}

	[Fact]
	public void Fade_darkens_loads_and_clears_with_one_kept_FadeManager () {
		Load("StaffRollScene");
		FadeManager first = FadeManager.Instance;
		Click(400, 300);
		Wait(0.5f);
		Near(0.5f, GUI.drawn.Find(d => d.text == "texture").color.a);
		Wait(0.6f);
		Assert.Equal("StageSelectScene", Host.scene);
		Host.Step();
		Assert.Same(first, FadeManager.Instance);
		Assert.Single(Host.activeObjects, g => g.GetComponent<FadeManager>() != null);
		Wait(1);
		Assert.Empty(GUI.drawn);
	}
}
