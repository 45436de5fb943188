/*
 * Copies each saved control coordinate from PlayerPrefs into its Stuff field, one key at a time. A
 * missing key leaves that field as it was. The values are the viewport fractions that
 * customize_box writes. The position scripts read Stuff in Awake, which runs before any Start in
 * the same scene, so they only see these values in a scene loaded after this Start has run.
 */
using UnityEngine;
[System.Serializable]
public class customize_load : MonoBehaviour {
	public virtual void  Start (){
		if (PlayerPrefs.HasKey ("custom_jump_x")) Stuff.custom_jump_x = PlayerPrefs.GetFloat("custom_jump_x");
		if (PlayerPrefs.HasKey ("custom_jump_y")) Stuff.custom_jump_y = PlayerPrefs.GetFloat("custom_jump_y");
		if (PlayerPrefs.HasKey ("custom_fire_x")) Stuff.custom_fire_x = PlayerPrefs.GetFloat("custom_fire_x");
		if (PlayerPrefs.HasKey ("custom_fire_y")) Stuff.custom_fire_y = PlayerPrefs.GetFloat("custom_fire_y");
		if (PlayerPrefs.HasKey ("custom_left_x")) Stuff.custom_left_x = PlayerPrefs.GetFloat("custom_left_x");
		if (PlayerPrefs.HasKey ("custom_left_y")) Stuff.custom_left_y = PlayerPrefs.GetFloat("custom_left_y");
		if (PlayerPrefs.HasKey ("custom_right_x")) Stuff.custom_right_x = PlayerPrefs.GetFloat("custom_right_x");
		if (PlayerPrefs.HasKey ("custom_right_y")) Stuff.custom_right_y = PlayerPrefs.GetFloat("custom_right_y");
		if (PlayerPrefs.HasKey ("custom_pause_x")) Stuff.custom_pause_x = PlayerPrefs.GetFloat("custom_pause_x");
		if (PlayerPrefs.HasKey ("custom_pause_y")) Stuff.custom_pause_y = PlayerPrefs.GetFloat("custom_pause_y");
		if (PlayerPrefs.HasKey ("custom_select_x")) Stuff.custom_select_x = PlayerPrefs.GetFloat("custom_select_x");
		if (PlayerPrefs.HasKey ("custom_select_y")) Stuff.custom_select_y = PlayerPrefs.GetFloat("custom_select_y");
		if (PlayerPrefs.HasKey ("custom_select_x") && PlayerPrefs.HasKey ("custom_zoom_x")) Stuff.custom_zoom_x = PlayerPrefs.GetFloat("custom_zoom_x");
		if (PlayerPrefs.HasKey ("custom_zoom_y")) Stuff.custom_zoom_y = PlayerPrefs.GetFloat("custom_zoom_y");
	}
}
