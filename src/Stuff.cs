using System;
using UnityEngine;
/// <summary>
/// The game's shared state: every screen and level reads and writes these fields.
/// </summary>
[System.Serializable]
public class Stuff
{
    public static bool Loaded = false;
    public static bool XperiaKeyPad = false;
    public static bool exit = false;
    public static bool first_start = true;
    public static bool level_goal = false;
    public static bool paused = false;
    public static bool popup = true;
    public static bool volume_on = true;
    public static bool zoom_out = false;

    // PlayerJumping's default multi_jumps; raised to 3 once bonus item 1 is "bought".
    public static int bought_multijump = 1;
    public static int gold_deposited = 0;
    public static int level_awarded_gold = 0;
    public static int level_kills = 0;
    public static int total_kills = 0;
    public static int lives = 3;
    public static float health = 100;
    public static float volume_fx = 100;
    public static float volume_music = 100;

    public static string lastlevel = "";
    public static string network_on = "";
    public static string deviceID = SystemInfo.deviceUniqueIdentifier;
    public static string easysavePasswd = "YOUR_EASYSAVE_PASSWORD";
    public static string version_current = "1.0";
    public static string version_www = Stuff.version_current;
    public static string star_text = "Rate us!";
    public static string star_link = "YOUR_STAR_LINK_URL";
    public static string star_text_www = "";
    public static string star_link_www = "";

    // Slot 9 "armed" is the bought item that switches the ads off.
    public static string[] weapon_id = new string[10];
    // Slot 1 "bought" is the multi-jump.
    public static string[] bonus_items = new string[2];
    public static string[] level_unlocked = { "", "open", "", "", "", "", "", "", "" };
    // Slot 0 is the earn screen's flag; slots 1 to 4 are the B levels.
    public static int[] level_B = new int[5];
    public static float[] best_times = new float[9];

    public static Transform current_customize = null;

    // Where each touch control sits by default, in screen fractions.
    public static float custom_jump_x = 0.77f;
    public static float custom_jump_y = 0.14f;
    public static float custom_fire_x = 0.92f;
    public static float custom_fire_y = 0.14f;
    public static float custom_left_x = 0.09f;
    public static float custom_left_y = 0.15f;
    public static float custom_right_x = 0.26f;
    public static float custom_right_y = 0.15f;
    public static float custom_pause_x = 0.93f;
    public static float custom_pause_y = 0.88f;
    public static float custom_select_x = 0.08f;
    public static float custom_select_y = 0.87f;
    public static float custom_zoom_x = 0.5f;
    public static float custom_zoom_y = 0.12f;
}
