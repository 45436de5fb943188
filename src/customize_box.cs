/*
 * Draws the panel for placing seven control cubes, with SAVE and RESET buttons that both ignore
 * clicks while Stuff.current_customize is set. SAVE turns each cube's world position into
 * main-camera viewport fractions, writes them to PlayerPrefs for customize_load, and then opens
 * the Options scene. RESET moves the cubes back to fixed world positions and writes nothing.
 */
using UnityEngine;
[System.Serializable]
public class customize_box : MonoBehaviour {
	public Transform jump;
	public Transform fire;
	public Transform left;
	public Transform right;
	public Transform pause;
	public Transform select;
	public Transform zoom;
	public Font font;
	public Font smallFont;
	private Font usefont;
	/// <summary>
	/// The font is picked once, at Awake: screens narrower than 600 pixels get smallFont.
	/// </summary>
	public virtual void  Awake (){if (Screen.width < 600) usefont = smallFont; else usefont = font;}
	public virtual void  OnGUI (){
		GUI.skin.font = usefont;
		// Button rects are relative to this group, which covers the middle half of the width and a
		// third of the height. At 1280x720 the group starts at (320, about 218), and SAVE sits
		// inside it at (about 465, 160), 160 by 72.
		GUI.BeginGroup (new Rect (Screen.width/4,Screen.height/3.3f,Screen.width/2,Screen.height/3));
			GUI.Box(new Rect(0,0,Screen.width/2,Screen.height/3),"");
			// The button is drawn and tested before the null check, so it still shows but does
			// nothing while current_customize is set.
			if (GUI.Button(new Rect(Screen.width/2.75f,Screen.height/4.5f,Screen.width/8,Screen.height/10),"SAVE") && Stuff.current_customize == null) {
				// Stores where the main camera shows each cube, in screen fractions, under the
				// custom_*_x and custom_*_y keys that customize_load reads back.
				PlayerPrefs.SetFloat("custom_jump_x",Camera.main.WorldToViewportPoint(jump.position).x);
				PlayerPrefs.SetFloat("custom_fire_x",Camera.main.WorldToViewportPoint(fire.position).x);
				PlayerPrefs.SetFloat("custom_left_x",Camera.main.WorldToViewportPoint(left.position).x);
				PlayerPrefs.SetFloat("custom_right_x",Camera.main.WorldToViewportPoint(right.position).x);
				PlayerPrefs.SetFloat("custom_pause_x",Camera.main.WorldToViewportPoint(pause.position).x);
				PlayerPrefs.SetFloat("custom_select_x",Camera.main.WorldToViewportPoint(select.position).x);
				PlayerPrefs.SetFloat("custom_zoom_x",Camera.main.WorldToViewportPoint(zoom.position).x);
				PlayerPrefs.SetFloat("custom_jump_y",Camera.main.WorldToViewportPoint(jump.position).y);
				PlayerPrefs.SetFloat("custom_fire_y",Camera.main.WorldToViewportPoint(fire.position).y);
				PlayerPrefs.SetFloat("custom_left_y",Camera.main.WorldToViewportPoint(left.position).y);
				PlayerPrefs.SetFloat("custom_right_y",Camera.main.WorldToViewportPoint(right.position).y);
				PlayerPrefs.SetFloat("custom_pause_y",Camera.main.WorldToViewportPoint(pause.position).y);
				PlayerPrefs.SetFloat("custom_select_y",Camera.main.WorldToViewportPoint(select.position).y);
				PlayerPrefs.SetFloat("custom_zoom_y",Camera.main.WorldToViewportPoint(zoom.position).y);
				Application.LoadLevel("Options");
			}
			if (GUI.Button(new Rect(9,Screen.height/4.5f,Screen.width/8,Screen.height/10),"RESET")&& Stuff.current_customize == null) {
				// Cubes are found by GameObject name rather than through the fields above, so
				// these names must match the scene exactly.
				GameObject.Find("Cube_fire").transform.position = new Vector3(2.975f,-1.8f,0);
				GameObject.Find("Cube_jump").transform.position = new Vector3(1.53f,-1.8f,0);
				GameObject.Find("Cube_left").transform.position = new Vector3(-3.52f,-1.8f,0);
				GameObject.Find("Cube_right").transform.position = new Vector3(-2.04f,-1.8f,0);
				GameObject.Find("Cube_pause").transform.position = new Vector3(3.82f,2.05f,0);
				GameObject.Find("Cube_select").transform.position = new Vector3(-3.65f,1.9f,0);
				GameObject.Find("Cube_zoom").transform.position = new Vector3(0,-1.8f,0);
			}
		GUI.EndGroup ();
	}
}
