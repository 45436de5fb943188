/*
 * Handles hardware keys on the menu. Back sets Stuff.exit so the exit dialog asks first, and the
 * menu key reloads Menu. The other four keys load the scenes named in the public string fields.
 */
using UnityEngine;
[System.Serializable]
public class hardware_buttons_menu : MonoBehaviour {
	public string x_button;
	public string o_button;
	public string start_button;
	public string select_button;
	public virtual void  Update (){
        if (Input.GetKeyDown(KeyCode.Escape)) Stuff.exit = true;
		if (Input.GetKeyDown(KeyCode.Menu)) Application.LoadLevel("Menu"); //Ouya menu key
		if (Input.GetKeyDown("joystick button 0")) Application.LoadLevel(x_button); //Ouya button				
		if (Input.GetKeyDown("joystick button 3")) Application.LoadLevel(o_button); //Ouya button				
		if (Input.GetKeyDown(KeyCode.Return)) Application.LoadLevel(start_button); //Ouya button				
		if (Input.GetKeyDown(KeyCode.Pause)) Application.LoadLevel(select_button); //Ouya button				
	}
}
