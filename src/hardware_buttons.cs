/*
 * Each frame, maps hardware keys to scene loads. Back goes to back_level and the menu key goes to
 * Menu. Joystick buttons 0 and 3, Return and Pause load the scenes named in the four public string
 * fields.
 */
using UnityEngine;
[System.Serializable]
public class hardware_buttons : MonoBehaviour {
	public string back_level;
	public string x_button;
	public string o_button;
	public string start_button;
	public string select_button;
	public virtual void  Update (){
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel(back_level); //Android back button
		if (Input.GetKeyDown(KeyCode.Menu)) Application.LoadLevel("Menu"); //Ouya menu key			
		if (Input.GetKeyDown("joystick button 0")) Application.LoadLevel(x_button); //Ouya button			
		if (Input.GetKeyDown("joystick button 3")) Application.LoadLevel(o_button); //Ouya button			
		if (Input.GetKeyDown(KeyCode.Return)) Application.LoadLevel(start_button); //Ouya button			
		if (Input.GetKeyDown(KeyCode.Pause)) Application.LoadLevel(select_button); //Ouya button			
	}
}
