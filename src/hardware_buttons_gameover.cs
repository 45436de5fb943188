using UnityEngine;
[System.Serializable]
public class hardware_buttons_gameover : MonoBehaviour {
	public virtual void  Update (){
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("Menu"); //Android back button
		if (Input.GetKeyDown(KeyCode.Menu)) Application.LoadLevel("Menu"); //Ouya menu key			
		// Any confirm key replays the level saved in Stuff.lastlevel.
		if (Input.GetKeyDown("joystick button 0")) Application.LoadLevel(Stuff.lastlevel); //Ouya button			
		if (Input.GetKeyDown("joystick button 3")) Application.LoadLevel(Stuff.lastlevel); //Ouya button			
		if (Input.GetKeyDown(KeyCode.Return)) Application.LoadLevel(Stuff.lastlevel); //Ouya button			
		if (Input.GetKeyDown(KeyCode.Pause)) Application.LoadLevel(Stuff.lastlevel); //Ouya button			
	}
}
