using UnityEngine;
[System.Serializable]
public class hardware_buttons_options : MonoBehaviour {
	public string back_level;
	public string x_button;
	public string o_button;
	public string start_button;
	public string select_button;
	public virtual void  Update (){
		// Each key saves volume first, so leaving by any key keeps the sliders' values.
		if (Input.GetKeyDown(KeyCode.Escape)) {save_volume();Application.LoadLevel(back_level);} //Android back button
		if (Input.GetKeyDown(KeyCode.Menu)) {save_volume();Application.LoadLevel("Menu");} //Ouya menu key		
		if (Input.GetKeyDown("joystick button 0")) {save_volume();Application.LoadLevel(x_button);} //Ouya button		
		if (Input.GetKeyDown("joystick button 3")) {save_volume();Application.LoadLevel(o_button);} //Ouya button		
		if (Input.GetKeyDown(KeyCode.Return)) {save_volume();Application.LoadLevel(start_button);} //Ouya button		
		if (Input.GetKeyDown(KeyCode.Pause)) {save_volume();Application.LoadLevel(select_button);} //Ouya button		
	}
	
	/// <summary>
	/// Stores both volume settings in PlayerPrefs before the scene changes.
	/// </summary>
	public virtual void  save_volume (){
	PlayerPrefs.SetFloat("volume_fx",Stuff.volume_fx); // save volume setting when leaving the screen
	PlayerPrefs.SetFloat("volume_music",Stuff.volume_music);	
	}
}
