using UnityEngine;
[System.Serializable]
public class hardware_buttons_earn : MonoBehaviour {
	public string back_level;
	public string x_button;
	public string o_button;
	public string start_button;
	public string select_button;
	public virtual void  Update (){
        // While level_B[0] is 1 all keys are ignored, so the award flow cannot be left
        // halfway.
        if (Stuff.level_B[0] != 1) { //only clickable if earn gui not popped up yet
		if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel(back_level); //Android back button			
		if (Input.GetKeyDown("joystick button 0")) Application.LoadLevel(x_button); //Ouya button			
		if (Input.GetKeyDown("joystick button 3")) Application.LoadLevel(o_button); //Ouya button			
		if (Input.GetKeyDown(KeyCode.Return)) Application.LoadLevel(start_button); //Ouya button			
		if (Input.GetKeyDown(KeyCode.Pause)) Application.LoadLevel(select_button); //Ouya button			
        }
	}
}
