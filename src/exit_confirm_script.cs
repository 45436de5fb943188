/*
 * Draws a 360 by 210 dialog centred on screen. No clears Stuff.exit, which exit_checker_script
 * watches in order to hide this dialog again, and Yes starts SaveExit.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class exit_confirm_script : MonoBehaviour {
	public GUISkin newSkin;
	private Texture2D volume_texture;
	public Font thefont;
	public string  boxtext = "Really Exit?";
	public virtual void  OnGUI (){
		GUI.depth = 0;
		GUI.skin = newSkin;
		
		GUI.BeginGroup (new Rect (Screen.width/2-180,((Screen.height-210)/2),360,210));
			GUI.Box(new Rect(0,0,360,210),boxtext);	
				if (GUI.Button(new Rect(40,100,100,60),"Yes")) StartCoroutine(SaveExit());				
				if (GUI.Button(new Rect(220,100,100,60),"No")) Stuff.exit = false;
		GUI.EndGroup ();
	}
	public virtual IEnumerator  SaveExit (){
		boxtext = "Saving...";
		yield return null; // to fix delay for saving string
		// Puts the device ID into slot 0 of both arrays before saving them under their keys, then
		// stops billing and quits.
		Stuff.weapon_id[0] = Stuff.deviceID;
		Stuff.bonus_items[0] = Stuff.deviceID;
		EasySave.encryptionOn = true;
		EasySave.encryptionPassword = Stuff.easysavePasswd;
		EasySave.save(Stuff.weapon_id, "fsj2hkj34");
		EasySave.save(Stuff.bonus_items, "gfdgjkl90fd");
		IABAndroid.stopBillingService();
		Application.Quit();
		}
}
