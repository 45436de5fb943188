/*
 * These xUnit tests check game rules by driving a scripted scene harness inherited from GameTest.
 * Each test sets the shared static state first, such as Stuff fields, PlayerPrefs or Screen.width.
 * It then passes run a newline-separated script that creates objects with components, sets fields,
 * sends messages, presses keys or touches and advances frames. click, jump, frames and
 * Engine.frame advance the scene further. The assertions read back Stuff, PlayerPrefs, GUI.drawn,
 * component fields, the loaded level name and the log that run returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
	[Fact]
	public void update_check_offline_leaves_the_texts_empty_and_still_loads_the_menu()
	{
		UpdateServer.use_proxy();
		// Five frames give the version check time to fail through the proxy before the loading
		// scripts move on, so both checks below see the finished state.
		run("new GUIText_loading GUIText\nnew LoadMenu loadMenuLevel\nnew check VersionCheck_script\nframe 5");
		Assert.Equal(("", "", ""), (Stuff.version_www, Stuff.star_link_www, Stuff.star_text_www));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void link_button_keeps_its_own_text_sizes_to_the_screen_and_hides_when_empty()
	{
		Screen.width = 480;
		run("new menu GUI_linkbutton\nframe");
		// With Screen.width at 480, the expected button width is 11 per character of its text. A
		// 10-character text would give a width of 110.
		Assert.Equal(Stuff.star_text.Length * 11, button(Stuff.star_text).width);
		Stuff.version_www = "2.0";
		// Loading Menu again clears the first button, so GUI.drawn holds only what the new button
		// draws with version_www set.
		run("load Menu\nnew menu GUI_linkbutton\nframe");
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void bought_ad_removal_stops_every_popup()
	{
		RevMob.SDK.popups = 0;
		Stuff.weapon_id[9] = "armed";
		Stuff.Loaded = true;
		// Two frames let each of the three popup scripts run its start-up. The popup counter was
		// zeroed above, so any popup at all would fail the check.
		run("new menu RevMob_menu RevMob_popup RevMob_levelstat\nframe 2");
		Assert.Equal(0, RevMob.SDK.popups);
	}

	[Theory]
	[InlineData("level01", "ReachableViaLocalAreaNetwork", 0, "LoadLevel")]
	[InlineData("level05", "ReachableViaLocalAreaNetwork", 800, "ad_screen")]
	[InlineData("level05", "NotReachable", 0, "LoadLevel")]
	[InlineData("B_level02", "NotReachable", 0, "LoadLevel2")]
	[InlineData("survival01", "NotReachable", 0, "LoadSurvival")]
	public void level_stats_exit_routes_by_level_network_and_earn_flag(string lastlevel, string network, int earn_flag, string level)
	{
		Stuff.lastlevel = lastlevel;
		Stuff.network_on = network;
		Stuff.level_B[0] = earn_flag;
		// run returns the log of the scene script, and the Pause key should leave exactly one load
		// line. For example, level05 on a local network with an earn flag of 800 routes to
		// ad_screen. The same level offline routes to LoadLevel, and B_ and survival prefixes pick
		// their own menus.
		Assert.Equal("LoadLevel " + level, run("new keys hardware_buttons_levelstats\nkey Pause\nframe").Trim());
	}

	[Theory]
	[InlineData("level03", "LoadLevel")]
	[InlineData("B_level01", "LoadLevel2")]
	[InlineData("survival02", "LoadSurvival")]
	[InlineData("level01", null)]
	public void earn_screen_no_thanks_goes_back_by_the_last_level(string lastlevel, string level)
	{
		Stuff.lastlevel = lastlevel;
		run("new earn earn_gui\nframe");
		click("No Thanks");
		// A null level means no load is expected, so the name stays empty for a main-line level
		// such as level01.
		Assert.Equal(level ?? "", Application.loadedLevelName);
	}

	[Fact]
	public void earn_screen_awards_nothing_offline_and_gives_the_buttons_back_when_the_award_fails()
	{
		Stuff.network_on = "NotReachable";
		run("new Text_status GUIText\nnew earn earn_gui tapjoy_award_listener\nframe");
		click("Play New Game");
		Assert.Equal("Error:\nNo Internet", text("Text_status"));
		Assert.Equal(0, Stuff.level_B[0]);
		// The log must not mention the award call at all when offline, so the offline check has to
		// come before any request.
		Assert.DoesNotContain("Tapjoy", output.ToString());
		Stuff.network_on = "ReachableViaLocalAreaNetwork";
		// Reloading Earn resets the screen before the online attempt, so the buttons and status
		// text start fresh.
		run("load Earn\nnew Text_status GUIText\nnew earn earn_gui tapjoy_award_listener\nframe");
		click("Play New Game");
		// Dropping the connection after the click stands in for a failed award. The status shows
		// the error, no level is credited, and the buttons are drawn again.
		run("set Application.internetReachability NotReachable\nframe");
		Assert.Equal(("Error Occured", 0), (text("Text_status"), Stuff.level_B[0]));
		Assert.Contains(GUI.drawn, e => e.text == "Play New Game");
	}

	[Fact]
	public void award_gold_offline_asks_for_a_connection_and_a_failed_award_can_be_sent_again()
	{
		Stuff.level_awarded_gold = 50;
		run(stats_scene + "set Application.internetReachability NotReachable\nframe");
		Assert.StartsWith("No internet connection.", text("Text_EnemyAccuracy"));
		Assert.Empty(GUI.drawn);
		run("set Application.internetReachability ReachableViaCarrierDataNetwork\nframe");
		click("Award Gold Coins");
		run("set Application.internetReachability NotReachable\nframe\nset Application.internetReachability ReachableViaCarrierDataNetwork\nframe");
		// Losing and regaining the connection makes the award fail, and the 50 coins stay pending
		// so the button can resend them.
		Assert.Equal(("Error Occured", "Please try again.", 50), (text("Text_EnemyAccuracy"), text("Text_GoldAwarded"), Stuff.level_awarded_gold));
		// The server is slow: while the retry waits for its answer, the old failure brings back no button.
		run("set stats.tapjoy_award_listener.enabled false");
		click("Award Gold Coins");
		Engine.frame();
		Assert.Equal("Sending to server...", text("Text_EnemyAccuracy"));
		Assert.Empty(GUI.drawn);
		run("send stats award_succeeded 50\nframe");
		Assert.Equal("Gold Coins Awarded!", text("Text_EnemyAccuracy"));
	}

	[Fact]
	public void customize_load_reads_zoom_x_only_when_select_x_is_saved_too()
	{
		PlayerPrefs.SetFloat("custom_zoom_x", 0.4f);
		PlayerPrefs.SetFloat("custom_zoom_y", 0.3f);
		run("new load customize_load\nframe");
		// custom_select_x is not saved yet, so custom_zoom_x keeps 0.5 while custom_zoom_y reads
		// its saved 0.3.
		Assert.Equal((0.5f, 0.3f), (Stuff.custom_zoom_x, Stuff.custom_zoom_y));
		PlayerPrefs.SetFloat("custom_select_x", 0.1f);
		run("new load2 customize_load\nframe");
		// Once custom_select_x exists, the saved 0.4 for custom_zoom_x is used.
		Assert.Equal(0.4f, Stuff.custom_zoom_x);
	}

	[Fact]
	public void a_held_cube_follows_only_its_own_finger_and_blocks_save()
	{
		run(customize_scene + "frame");
		click("RESET");
		// The second and third touches carry the extra argument 1, and only that touch should move
		// the held cube.
		run("touch 553 60\nframe\ntouch 553 60 Began 1\nframe\ntouch 300 300 Moved 1\nframe");
		Assert.Equal((new Vector3(1.53f, -1.8f, 0), "Cube_jump"), (GameObject.Find("Cube_jump").transform.position, Stuff.current_customize.name));
		click("SAVE");
		// Saving while a cube is held writes no prefs and loads no level.
		Assert.Empty(PlayerPrefs.prefs);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void pause_does_nothing_once_health_is_gone()
	{
		Stuff.health = 0;
		// Health is zero before Escape is pressed, so neither the paused flag nor Time.timeScale
		// may change.
		run("new pause_button GUITexture Joystick\nnew game UpdateScript PauseMenuScript\nset game.UpdateScript.pause_button pause_button\nkey Escape\nframe");
		Assert.False(Stuff.paused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void air_jumps_are_limited_by_multi_jumps_and_the_bought_item_raises_them()
	{
		run(player_scene);
		PlayerJumping player = get<PlayerJumping>("KillerBean");
		jump(); frames(5); jump(); frames(5); jump();
		Assert.Equal(3, player.jumped);
		Assert.Equal("MultiJump", get<Animation>("graphic").playing);
		// The player is moved, stopped and given ten frames with a cleared jump count before the
		// second round of jumps.
		run("set KillerBean.Transform.position 30,10,0\nset KillerBean.Rigidbody.velocity 0,0,0\nset KillerBean.PlayerJumping.jumped 0\nframe 10");
		jump(); frames(5); jump();
		Assert.Equal(2, player.jumped);
		// Setting this item slot to bought before reloading level01 lets the rebuilt player read
		// it at start-up.
		Stuff.bonus_items[1] = "bought";
		run("load level01\n" + player_scene);
		player = get<PlayerJumping>("KillerBean");
		jump(); frames(5); jump(); frames(5); jump();
		Assert.Equal(5, player.jumped);
	}

	[Fact]
	public void air_steering_turns_the_player_only_after_slowing_to_zero()
	{
		run(player_scene + "touch 208 72\n");
		jump();
		frames(10);
		Assert.Equal(1, PlayerMovement.movement_direction);
		// After ten frames in the air, the speed is compared to two decimal places and the graphic
		// faces 90 degrees.
		Assert.Equal(4.4f, get<PlayerMovement>("KillerBean").current_speed, 2);
		Assert.Equal(90, GameObject.Find("graphic").transform.eulerAngles.y);
		// Releasing the right touch and pressing at x 72 should flip the direction to -1 and the
		// facing to 270 within twelve frames.
		run("touch 208 72 Ended\ntouch 72 72\nframe 12");
		Assert.Equal(-1, PlayerMovement.movement_direction);
		Assert.Equal(270, GameObject.Find("graphic").transform.eulerAngles.y);
	}

	// Runs frames toward a wall on the right until the player touches it, jumping every frame or only once.
	PlayerJumping run_into_wall(bool jump_every_frame, bool wallslide)
	{
		PlayerMovement.movement_direction = 1;
		run(player_scene + "new wall BoxCollider\nset wall.BoxCollider.size 1,10,2\nset wall.Transform.position 3,5,0\nset KillerBean.PlayerJumping.can_wallslide " + wallslide + "\ntouch 208 72");
		PlayerJumping player = get<PlayerJumping>("KillerBean");
		// The 60-frame cap ends the loop even if wall_right never becomes true, and the loop stops
		// on the first frame it does.
		for (int i = 0; i < 60 && !player.wall_right; i++)
		{
			if (jump_every_frame || i == 0) Input.touch(616, 67, TouchPhase.Began, 1);
			Engine.frame();
		}
		return player;
	}

	[Fact]
	public void wall_jump_works_only_on_the_frame_the_wall_is_hit()
	{
		run_into_wall(true, false);
		Assert.Equal(-1, PlayerMovement.movement_direction);
		// Jumping on the contact frame turns the player away and gives an upward speed of about 8,
		// checked with zero decimal places.
		Assert.Equal(8, get<Rigidbody>("KillerBean").velocity.y, 0);
		// The reset clears the scene so the second run starts from the same layout.
		Engine.reset();
		run_into_wall(false, false);
		// A jump after the contact frame leaves the direction at 1.
		jump();
		Assert.Equal(1, PlayerMovement.movement_direction);
	}

	[Fact]
	public void pushing_into_a_wall_slides_down_it_and_a_jump_leaves_it()
	{
		run_into_wall(false, true);
		// One more frame of pushing right is needed before the mode reads WallSlide with a fall
		// speed of -3.
		Engine.frame();
		Assert.Equal(playerStates.WallSlide, get<PlayerMovement>("KillerBean").current_mode);
		Assert.Equal(-3, get<Rigidbody>("KillerBean").velocity.y);
		jump();
		Assert.Equal((-1, playerStates.Jumping), (PlayerMovement.movement_direction, get<PlayerMovement>("KillerBean").current_mode));
	}

	[Fact]
	public void falling_on_an_enemy_damages_and_bounces_and_a_platform_carries_the_player()
	{
		run(player_scene + "set KillerBean.Transform.position 0,4,0\nnew enemy BoxCollider turret_health\nset enemy.tag Enemy\nset enemy.Transform.position 0,1,0\nframe 30");
		// Thirty frames let the player drop from y 4 onto the enemy at y 1, hit it and bounce up
		// again.
		Assert.Equal(296, get<turret_health>("enemy").AI_health);
		Assert.True(get<Rigidbody>("KillerBean").velocity.y > 0);
		run("new platform BoxCollider\nset platform.tag platform\nset platform.BoxCollider.size 4,1,2\nset platform.Transform.position 10,2,0\nset KillerBean.Transform.position 10,3.7,0\nframe 80\nset platform.Transform.position 12,2,0");
		// The platform moves 2 units right after eighty frames, and the player's x follows from 10
		// to 12.
		Assert.Equal(new Vector3(12, 3.5f, 0), GameObject.Find("KillerBean").transform.position);
	}

	[Fact]
	public void damage_is_ignored_while_turrets_and_the_tank_boss_recover()
	{
		run("new turret turret_health\nnew tank_boss_mover tankboss_dead\nnew trigger_goal TriggerGoal");
		foreach (string target in new[] { "turret", "tank_boss_mover" })
			run("send " + target + " apply_damage 100\nsend " + target + " apply_damage 100\nframe 5\nsend " + target + " apply_damage 100\nframe 6\nsend " + target + " apply_damage 100");
		Assert.Equal(100, get<turret_health>("turret").AI_health);
		Assert.Equal(150, get<tankboss_dead>("tank_boss_mover").AI_health);
		Assert.False(get<TriggerGoal>("trigger_goal").can_trigger);
	}

	[Fact]
	public void the_goal_ignores_the_player_until_the_boss_is_dead()
	{
		// With no boss killed, the player overlapping the goal trigger for two frames must not set
		// level_goal.
		run("new trigger_goal BoxCollider TriggerGoal\nset trigger_goal.BoxCollider.isTrigger true\nnew KillerBean Rigidbody CapsuleCollider\nset KillerBean.tag Player\nset KillerBean.Rigidbody.useGravity false\nframe 2");
		Assert.False(Stuff.level_goal);
	}

	[Theory]
	[InlineData(59, 45)]
	[InlineData(60, 30)]
	[InlineData(150, 20)]
	[InlineData(180, 15)]
	public void grenade_interval_shrinks_as_the_player_lasts(float lasted, float interval)
	{
		// The cases bracket a boundary at 60 seconds, where 59 gives 45 and 60 gives 30. Longer
		// runs lower the interval further, with 150 giving 20 and 180 giving 15.
		run("new KillerBean\nnew Timer_object Timer\nnew launcher AudioSource survival_grenade\nset Timer_object.Timer.time_lasted " + lasted + "\nframe");
		Assert.Equal(interval, get<survival_grenade>("launcher").time_wait);
	}

	[Fact]
	public void level_select_flashes_unlocked_b_levels_and_hides_the_offer_once_taken()
	{
		Stuff.level_B[3] = 5;
		Stuff.best_times[0] = 20;
		// Three frames let the flashing script change the button's colour away from gray and let
		// the offer text clear.
		run("load LoadLevel2\nnew b3 GUITexture button_flash\nset b3.button_flash.levelInteger 3\nnew fb GUIText facebook_button_text\nframe 3");
		Assert.NotEqual(Color.gray, get<GUITexture>("b3").color);
		Assert.Equal("", text("fb"));
	}
}
