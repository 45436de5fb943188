/*
 * Runs each job through the game's own scripts: a test feeds the host script commands, advances
 * engine frames, and sends clicks, key presses and touches. It then checks scene objects, GUI
 * texts, drawn buttons, Stuff fields, PlayerPrefs, saved files and the lines the host writes to
 * its output. The GameTest constructor runs again for every test, so Stuff values set here last
 * only for that test, and every test gets its own persistent data folder. Since run returns only
 * what was written during that call, an Assert.Contains on its result checks that call alone,
 * while output.ToString() covers the whole test.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, each run as a player would.
public class JobTests : GameTest
{
	[Fact]
	public void loading_screen_checks_for_updates_then_loads_the_menu()
	{
		// Serving starts before any script runs, because the port is picked, and http_proxy is
		// pointed at it, when UpdateServer is first used; the finally block stops the listener
		// even when an assertion fails.
		TcpListener server = UpdateServer.serve();
		try
		{
			// After four frames the three fields must hold what the server answers for
			// version.txt, for link.txt and for any other path, yet the level must not have
			// changed; the fifth frame sets Loaded and switches to Menu.
			run("new GUIText_loading GUIText\nnew LoadMenu loadMenuLevel\nnew check VersionCheck_script\nframe 4");
			Assert.Equal("Loading", text("GUIText_loading"));
			Assert.Equal(("1.1", "http://example.org/new", "New levels!"), (Stuff.version_www, Stuff.star_link_www, Stuff.star_text_www));
			Engine.frame();
			Assert.True(Stuff.Loaded);
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void link_button_shows_the_served_text_and_opens_its_link()
	{
		Stuff.version_www = "1.1";
		Stuff.star_text_www = "New levels!";
		Stuff.star_link_www = "http://example.org/new";
		run("new menu GUI_linkbutton\nframe");
		// 176 is 16 times 11, the character count of "New levels!", so the button is sized from
		// the served text.
		Assert.Equal(11 * 16, button("New levels!").width);
		click("New levels!");
		Assert.Contains("OpenURL http://example.org/new", output.ToString());
	}

	[Fact]
	public void ad_popups_show_on_the_menu_a_screen_start_and_every_other_level_stats_screen()
	{
		RevMob.SDK.popups = 0;
		// The first frame runs while Loaded is still false; the single popup is counted only after
		// Loaded is set and three more frames have run.
		run("new menu RevMob_menu\nframe\nset Stuff.Loaded true\nframe 3");
		Assert.Equal(1, RevMob.SDK.popups);
		run("load ad_screen\nnew ad RevMob_popup\nframe");
		Assert.Equal(2, RevMob.SDK.popups);
		// Two LevelStats screens in a row raise the count from 2 to 3, not to 4.
		run("load LevelStats\nnew stats RevMob_levelstat\nframe\nload LevelStats\nnew stats RevMob_levelstat\nframe");
		Assert.Equal(3, RevMob.SDK.popups);
	}

	[Fact]
	public void back_on_the_menu_asks_then_no_returns_and_yes_saves_and_quits()
	{
		// Two frames after Escape, the confirm box is the first thing drawn, the link button is
		// off and the plane is dimmed to 0.25 red.
		run("new Plane Renderer\nnew menu hardware_buttons_menu hardware_buttons_backexit exit_checker_script exit_confirm_script GUI_linkbutton\nframe\nkey Escape\nframe 2");
		Assert.Equal("Really Exit?", GUI.drawn[0].text);
		Assert.False(get<GUI_linkbutton>("menu").enabled);
		Assert.Equal(0.25f, GameObject.Find("Plane").renderer.material.color.r);
		// One extra frame must run after No before the link button is back on and the plane is
		// white again.
		click("No");
		Engine.frame();
		Assert.True(get<GUI_linkbutton>("menu").enabled);
		Assert.Equal(Color.white.r, GameObject.Find("Plane").renderer.material.color.r);
		press("Escape");
		Engine.frame();
		// The click frame only shows Saving...; billing stops, quit is called and the two files
		// are written on the frame after it.
		click("Yes");
		Assert.Equal("Saving...", get<exit_confirm_script>("menu").boxtext);
		Engine.frame();
		Assert.True(IABAndroid.billing_stopped && Application.quit_called);
		Assert.Equal(new[] { "fsj2hkj34", "gfdgjkl90fd" }, Directory.GetFiles(Application.persistentDataPath).Select(Path.GetFileName).OrderBy(f => f));
		// The first weapon_id entry is set to the device ID when the game saves.
		Assert.Equal(Stuff.deviceID, Stuff.weapon_id[0]);
	}

	[Fact]
	public void back_saves_five_files_and_quits_once()
	{
		run("new Text_gamesave GUIText\nnew level backbutton_withsave\nframe\nkey Escape\nframe");
		Assert.Equal("Game Saved...", text("Text_gamesave"));
		// A second Escape must not write a second Quit line, which Assert.Single checks over the
		// whole output.
		Assert.Equal(5, Directory.GetFiles(Application.persistentDataPath).Length);
		press("Escape");
		Assert.Single(output.ToString().Split('\n'), l => l == "Quit");
	}

	[Fact]
	public void screen_keys_load_their_levels()
	{
		// joystick button 0 loads whatever level x_button names, here LoadLevel.
		Assert.Contains("LoadLevel LoadLevel", run("new keys hardware_buttons\nset keys.hardware_buttons.x_button LoadLevel\nkey joystick button 0\nframe"));
		Stuff.lastlevel = "level03";
		Assert.Contains("LoadLevel level03", run("new keys hardware_buttons_gameover\nkey Return\nframe"));
		Stuff.level_B[0] = 1;
		// While level_B[0] is nonzero, Escape on the earn screen loads nothing.
		Assert.DoesNotContain("LoadLevel", run("new keys hardware_buttons_earn\nset keys.hardware_buttons_earn.back_level Menu\nkey Escape\nframe"));
		Stuff.level_B[0] = 0;
		// No new object is made here: the earn keys from the previous call handle this Escape and
		// load back_level once level_B[0] is 0.
		Assert.Contains("LoadLevel Menu", run("key Escape\nframe"));
	}

	[Fact]
	public void options_keys_keep_the_volume()
	{
		Stuff.volume_fx = 40;
		Stuff.volume_music = 70;
		string log = run("new keys hardware_buttons_options\nset keys.hardware_buttons_options.start_button Menu\nkey Return\nframe");
		// The volumes set in Stuff must be written to PlayerPrefs as floats before Menu loads.
		Assert.Equal((40f, 70f), (PlayerPrefs.GetFloat("volume_fx"), PlayerPrefs.GetFloat("volume_music")));
		Assert.Contains("LoadLevel Menu", log);
	}

	[Fact]
	public void level_stats_exit_goes_to_the_earn_screen_when_online()
	{
		Stuff.lastlevel = "level04";
		// network_on holds the same reachability name that the GameTest constructor gives the
		// application.
		Stuff.network_on = "ReachableViaLocalAreaNetwork";
		Stuff.gold_deposited = 1;
		Assert.Contains("LoadLevel Earn", run("new keys hardware_buttons_levelstats\nkey Escape\nframe"));
		// Leaving for Earn also clears the deposited gold.
		Assert.Equal(0, Stuff.gold_deposited);
	}

	[Fact]
	public void award_gold_sends_each_levels_coins_and_reports_them_awarded()
	{
		Stuff.level_awarded_gold = 120;
		run(stats_scene);
		click("Award Gold Coins");
		// The click frame shows only the sending text; the awarded text comes one frame later, and
		// the award component then switches itself off.
		Assert.Equal("Sending to server...", text("Text_EnemyAccuracy"));
		Engine.frame();
		Assert.Equal("Gold Coins Awarded!", text("Text_EnemyAccuracy"));
		Assert.False(get<GUI_AwardGold>("stats").enabled);
		Stuff.level_awarded_gold = 90;
		// A second stats screen is built after a load, this time with 90 gold; its text and the
		// logged award both carry 90, not the earlier 120.
		run("load LevelStats\n" + stats_scene);
		Assert.Equal("90 Gold Coins", text("Text_GoldAwarded"));
		click("Award Gold Coins");
		Engine.frame();
		Assert.Contains("Tapjoy: award 90 points", output.ToString());
		Assert.Equal("Gold Coins Awarded!", text("Text_EnemyAccuracy"));
	}

	[Fact]
	public void earn_screen_awards_shows_an_ad_and_saves()
	{
		RevMob.SDK.popups = 0;
		Stuff.network_on = "ReachableViaLocalAreaNetwork";
		run("new Text_status GUIText\nnew earn earn_gui tapjoy_award_listener hardware_buttons_earn\nset earn.hardware_buttons_earn.back_level LoadLevel\nframe");
		click("Play New Game");
		// The status text is set on the click frame; the popup and the save file follow on the
		// next frame.
		Assert.Equal("Please wait\nContacting server...", text("Text_status"));
		Engine.frame();
		Assert.Equal(1, RevMob.SDK.popups);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "tyr5gvbweq")));
		// After 152 more frames level_B[0] must be 800 and the status text cleared.
		frames(152);
		Assert.Equal(800, Stuff.level_B[0]);
		Assert.Equal("", text("Text_status"));
		// back_level was set to LoadLevel above, so Escape goes there.
		Assert.Contains("LoadLevel LoadLevel", run("key Escape\nframe"));
	}

	[Fact]
	public void weapon_store_button_opens_the_offer_wall_store()
	{
		run("new store GUI_button_weaponStore\nframe");
		click("Weapon Store");
		Assert.Contains("Tapjoy: virtual goods store opened", output.ToString());
	}

	[Fact]
	public void pause_button_pauses_resumes_and_goes_to_the_menu()
	{
		// The touch at 744, 422 is the pause button's centre: 0.93 of 800 is 744 and 0.88 of 480
		// is 422.4.
		run("new pause_button GUITexture Joystick\nset pause_button.Transform.position 0.93,0.88,0\nset pause_button.GUITexture.pixelInset -45,-45,90,90\n" +
			"new game UpdateScript PauseMenuScript\nset game.PauseMenuScript.enabled false\nset game.UpdateScript.pause_button pause_button\ntouch 744 422\nframe");
		Assert.True(Stuff.paused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("PAUSED", GUI.drawn[0].text);
		press("Escape");
		Assert.False(Stuff.paused);
		Assert.Equal(1, Time.timeScale);
		// The second Escape pauses again so that the pause menu draws Main Menu for the click;
		// choosing it must also resume time before Menu loads.
		press("Escape");
		click("Main Menu");
		Assert.Equal((false, 1f, "Menu"), (Stuff.paused, Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void customize_screen_drags_resets_saves_and_the_level_controls_follow()
	{
		run("new options customize_button\nframe");
		click("Customize Controls");
		Assert.Equal("Customize", Application.loadedLevelName);
		// The camera sits at the origin with orthographicSize 2.4, so on 800 by 480 it spans 4
		// units either side and 2.4 up and down.
		run(customize_scene + "set Cube_jump.Transform.position 0.5,0.6,0\nframe");
		click("RESET");
		// RESET moves the jump cube from wherever it was placed to 1.53, -1.8.
		Assert.Equal(new Vector3(1.53f, -1.8f, 0), GameObject.Find("Cube_jump").transform.position);
		// 553, 60 is the pixel of that reset spot: (1.53 / 4 + 1) / 2 * 800 = 553 and (-1.8 / 2.4
		// + 1) / 2 * 480 = 60; the drag ends at 480, 144, which is world 0.8, -0.96.
		run("touch 553 60\nframe\ntouch 480 144 Moved\nframe\ntouch 480 144 Ended\nframe");
		click("SAVE");
		// SAVE must leave 14 PlayerPrefs entries and return to Options.
		Assert.Equal(14, PlayerPrefs.prefs.Count);
		Assert.Equal("Options", Application.loadedLevelName);
		run("new load customize_load\nframe\nnew jumpButton GUITexture customize_position_jump");
		// No frame runs after jumpButton is made, yet its texture must already be hit at 480, 144,
		// where the jump cube was dropped.
		Assert.True(get<GUITexture>("jumpButton").HitTest(new Vector3(480, 144, 0)));
	}

	[Fact]
	public void player_jumps_falls_and_lands()
	{
		run(player_scene);
		PlayerMovement movement = get<PlayerMovement>("KillerBean");
		// The jump touch begins in one frame and ends before the next, so these checks see the
		// state of the frame in which the touch began.
		jump();
		Assert.Equal(playerStates.Jumping, movement.current_mode);
		Assert.Equal("Jump", get<Animation>("graphic").playing);
		Assert.Equal("jump", get<AudioSource>("KillerBean").played.Single().name);
		frames(60);
		Assert.Equal((playerStates.Falling, "Fall"), (movement.current_mode, get<Animation>("graphic").playing));
		frames(100);
		// After 160 frames the player has landed: back to Idle with the jump count cleared.
		Assert.Equal(playerStates.Idle, movement.current_mode);
		Assert.Equal(0, get<PlayerJumping>("KillerBean").jumped);
		// The ground's top is at 0 (centre -0.5, height 1), and a capsule 2 tall resting on it has
		// its centre at 1.
		Assert.Equal(1, GameObject.Find("KillerBean").transform.position.y, 2);
	}

	[Fact]
	public void checkpoint_triggers_once()
	{
		run(@"new ground BoxCollider
set ground.BoxCollider.size 40,1,2
set ground.Transform.position 0,-0.5,0
prefab popup_text GUIText
new checkpoint BoxCollider AudioSource checkpoint_arrow_activate
set checkpoint.BoxCollider.isTrigger true
set checkpoint.Transform.position 3,1.5,0
set checkpoint.checkpoint_arrow_activate.popup popup_text
new checkpoint/arrow Animation checkpoint_playanim
new KillerBean Rigidbody CapsuleCollider
set KillerBean.tag Player
set KillerBean.Transform.position 0,1,0
set KillerBean.Rigidbody.velocity 5,0,0
frame 30
set KillerBean.Rigidbody.velocity -5,0,0
frame 30
set KillerBean.Rigidbody.velocity 5,0,0
frame 30");
		GameObject popup = Engine.scene.Single(g => g.name == "popup_text(Clone)");
		// Only one popup clone exists, although the player crosses the trigger more than once; it
		// sits one unit below the checkpoint's 1.5.
		Assert.Equal(new Vector3(3, 0.5f, 0), popup.transform.position);
		Assert.Single(get<AudioSource>("checkpoint").played);
		Assert.Equal("default", get<Animation>("arrow").playing);
	}

	const string turret_scene = "new KillerBean\nset KillerBean.Transform.position -5,0,0\nprefab flash\nprefab bullet Rigidbody\nprefab boom\n" +
		"new turret AudioSource turret_gun turret_health\nset turret.Transform.eulerAngles 0,90,0\nnew turret/shoot_from\nset shoot_from.Transform.position 1,0,0\nset turret.turret_gun.muzzleflash flash\nset turret.turret_gun.bulletPrefab bullet\nset turret.turret_health.blowup_Prefab boom\n";

	[Fact]
	public void turret_aims_fires_and_blows_up()
	{
		run(turret_scene + "frame 45");
		// The turret starts facing +x (yaw 90) and must turn to face the player at x -5.
		Assert.True(GameObject.Find("turret").transform.forward.x < -0.95f);
		Assert.Equal(2, Engine.scene.Count(g => g.name == "bullet(Clone)"));
		// shoot_from, made under the turret at x 1, is carried about the turret's centre as it
		// turns, so when the turret faces -x it sits near x -1, and flashes appear there.
		Assert.True(Engine.scene.Last(g => g.name == "flash(Clone)").transform.position.x < -0.9f);
		Assert.Equal(2, get<AudioSource>("turret").played.Count);
		// Kills are cleared first so that the count below comes from the turret's death alone.
		Stuff.level_kills = 0;
		// Damage equal to the remaining health of 4 destroys the turret within one frame and adds
		// 4 kills.
		run("set turret.turret_health.AI_health 4\nsend turret apply_damage 4\nframe");
		Assert.Null(GameObject.Find("turret"));
		Assert.NotNull(GameObject.Find("boom(Clone)"));
		Assert.Equal(4, Stuff.level_kills);
	}

	const string tank_scene = "new borderL\nset borderL.Transform.position -5,0,0\nnew borderR\nset borderR.Transform.position 5,0,0\nprefab boom\n" +
		"new tank_boss_mover tankboss_AI tankboss_dead\nset tank_boss_mover.tankboss_AI.borderL borderL\nset tank_boss_mover.tankboss_AI.borderR borderR\n" +
		"set tank_boss_mover.tankboss_AI.speed 2\nset tank_boss_mover.tankboss_dead.blowup_Prefab boom\nnew wheel tankboss_wheelturn\nset wheel.tankboss_wheelturn.tankboss tank_boss_mover\n" +
		"new gun1 tankboss_health\nnew gun2 tankboss_health\nnew gun3 tankboss_health\n" +
		"new trigger_goal BoxCollider TriggerGoal\nset trigger_goal.BoxCollider.isTrigger true\nset trigger_goal.Transform.position 10,0,0\n";

	[Fact]
	public void tank_boss_moves_dies_with_its_guns_and_opens_the_goal()
	{
		run(tank_scene + "frame 30");
		Transform tank = GameObject.Find("tank_boss_mover").transform;
		Assert.NotEqual(0, tank.position.x);
		// The wheel's pitch follows the tank's x at -45 degrees per unit, wrapped to [0, 360): a
		// tank at x 1 gives 315.
		Assert.Equal((-45 * tank.position.x % 360 + 360) % 360, GameObject.Find("wheel").transform.eulerAngles.x, 3);
		foreach (string gun in new[] { "gun1", "gun2", "gun3" })
			run("set " + gun + ".tankboss_health.blowup_Prefab boom\nsend " + gun + " apply_damage 300");
		frames(2);
		Assert.Null(GameObject.Find("tank_boss_mover"));
		Assert.Equal(16, Stuff.level_kills);
		// With no gravity, the player moves at 5 units a second from x 8 into the goal trigger at
		// x 10.
		run("new KillerBean Rigidbody CapsuleCollider\nset KillerBean.tag Player\nset KillerBean.Rigidbody.useGravity false\nset KillerBean.Transform.position 8,0,0\nset KillerBean.Rigidbody.velocity 5,0,0\nframe 10");
		Assert.True(Stuff.level_goal);
		// At its default speed a tank still reaches a target less than one unit away.
		run("new near\nset near.Transform.position 0.5,0,0\nnew tank tankboss_AI\nset tank.tankboss_AI.borderL near\nset tank.tankboss_AI.borderR near\nframe 600");
		Assert.Equal(0.5f, GameObject.Find("tank").transform.position.x, 2);
	}

	[Fact]
	public void grenade_launcher_throws_a_grenade_up_at_the_player()
	{
		run("new KillerBean\nset KillerBean.Transform.position -10,0,0\nnew Timer_object Timer\nprefab flash\nprefab grenade Rigidbody survival_grenade_script\n" +
			"new launcher AudioSource survival_grenade\nnew launcher/shoot_from\nset launcher.survival_grenade.muzzleflash flash\nset launcher.survival_grenade.bulletPrefab grenade\nframe 1002");
		// 1002 frames must add up to more than 20 seconds on the timer.
		Assert.True(get<Timer>("Timer_object").time_lasted > 20);
		Rigidbody grenade = get<Rigidbody>("grenade(Clone)");
		// The grenade is thrown up and to the left, toward the player at x -10.
		Assert.True(grenade.velocity.y > 13 && grenade.velocity.x < -15);
		Assert.Equal(45, get<survival_grenade>("launcher").time_wait);
	}

	[Fact]
	public void zoom_button_zooms_while_held()
	{
		// 400, 57 is the zoom button's centre: 0.5 of 800 and 0.12 of 480, which is 57.6.
		run("new zoom GUITexture zoom_button_script\nset zoom.Transform.position 0.5,0.12,0\nset zoom.GUITexture.pixelInset -45,-45,90,90\ntouch 400 57\nframe");
		Assert.True(Stuff.zoom_out);
		Assert.Equal(Color.white, get<GUITexture>("zoom").color);
		// Zoom stays on after the touch ends while UpArrow is held, and goes off, grey again, only
		// once the key is released.
		run("touch 400 57 Ended\nframe\nhold UpArrow\nframe");
		Assert.True(Stuff.zoom_out);
		run("release UpArrow\nframe");
		Assert.False(Stuff.zoom_out);
		Assert.Equal(Color.gray, get<GUITexture>("zoom").color);
	}

	[Fact]
	public void level_select_flashes_unlocked_levels_and_shows_best_times()
	{
		Stuff.level_unlocked[2] = "open";
		Stuff.best_times[2] = 41.5f;
		run("load LoadLevel\nnew b2 GUITexture button_flash\nset b2.button_flash.levelInteger 2\nnew b3 GUITexture button_flash\nset b3.button_flash.levelInteger 3\n" +
			"new time GUIText besttime_text\nset time.besttime_text.level 2\nnew fb GUIText facebook_button_text\nframe 3");
		// Level 2 is open and must not be left grey; level 3 keeps the default and stays grey.
		Assert.NotEqual(Color.gray, get<GUITexture>("b2").color);
		Assert.Equal(Color.gray, get<GUITexture>("b3").color);
		// The text has two spaces after the colon, and the time prints as 41.5s.
		Assert.Equal("Best Time:  41.5s", text("time"));
		Assert.Equal("Like on Facebook\nfor 100 Coins!", text("fb"));
	}

	[Fact]
	public void xperia_keypad_hides_the_touch_textures()
	{
		// Setting the keypad flag hides the touch texture and changes the hint; clearing it brings
		// both back.
		run("new pad GUITexture Xperia_guiTexture_enable\nnew hint GUIText Xperia_keyboardchecktest\nset Stuff.XperiaKeyPad true\nframe");
		Assert.False(get<GUITexture>("pad").enabled);
		Assert.Equal("Keyboard Active", text("hint"));
		run("set Stuff.XperiaKeyPad false\nframe");
		Assert.True(get<GUITexture>("pad").enabled);
		Assert.Equal("Get rid of Ammo!", text("hint"));
	}

	[Fact]
	public void sound_volume_follows_the_setting()
	{
		Stuff.volume_fx = 35;
		run("new music volume_soundfx AudioSource");
		// No frame runs here, so the volume must already be set when the components are made: 35
		// becomes 0.35.
		Assert.Equal(0.35f, get<AudioSource>("music").volume, 5);
	}

	[Fact]
	public void clean_up_removes_the_goal_text_the_player_and_the_mobile_setup()
	{
		run("new TextGoal GUIText delete_TextGoal\nnew KillerBean\nnew mobile_setup\nnew clean destroy_clean_script\nnew controls destroy_mobilesetup\nnew fonts button_font_setup\nset fonts.button_font_setup.thefont Arial\nframe");
		Assert.Null(GameObject.Find("KillerBean"));
		Assert.Null(GameObject.Find("mobile_setup"));
		Assert.Equal("Arial", GUI.skin.font.name);
		// 248 frames after the goal flag is set, the controls are gone but the goal text is still
		// there; it goes within three more frames.
		run("set Stuff.level_goal true\nframe 248");
		Assert.Null(GameObject.Find("controls"));
		Assert.NotNull(GameObject.Find("TextGoal"));
		frames(3);
		Assert.Null(GameObject.Find("TextGoal"));
	}
}
