/*
 * Drives the gold award screen. Play New Game hides both buttons through can_push and calls
 * AwardGold, which requests 800 points and marks a pending request by setting level_B[0] to 1.
 * Update then watches Stuff.gold_deposited. A value of 1 starts ShowAd, which shows a popup, saves
 * level_B with encryption and, three seconds later, sets level_B[0] to 800. A value of 2 clears
 * both flags and brings the buttons back.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class earn_gui : MonoBehaviour {
	public Font font;
	public Font smallFont;
	private Font usefont;
	public bool  can_push = true;
	public virtual void  Awake (){if (Screen.width < 600) usefont = smallFont; else usefont = font;}
	public virtual void  OnGUI (){
		GUI.skin.font = usefont;
		GUI.contentColor = new Color(0,1,1);
		GUI.backgroundColor = Color.white;
		if (can_push) {
			if (GUI.Button (new Rect (Screen.width/2,Screen.height/2,Screen.width/2.6f,Screen.height/7),"Play New Game")) {can_push = false; AwardGold();}
			// No Thanks loads the loader for the family of the last level played; a lastlevel in
			// none of the three lists keeps this screen.
			if (GUI.Button (new Rect (Screen.width/2,Screen.height/1.4f,Screen.width/2.6f,Screen.height/7),"No Thanks")) if (Stuff.lastlevel == "level02" || Stuff.lastlevel == "level03" || Stuff.lastlevel == "level04" || Stuff.lastlevel == "level05" || Stuff.lastlevel == "level06" || Stuff.lastlevel == "level07" || Stuff.lastlevel == "level08") Application.LoadLevel("LoadLevel");
				else if (Stuff.lastlevel == "B_level01" || Stuff.lastlevel == "B_level02" || Stuff.lastlevel == "B_level03" || Stuff.lastlevel == "B_level04") Application.LoadLevel("LoadLevel2");
				else if (Stuff.lastlevel == "survival01" || Stuff.lastlevel == "survival02" || Stuff.lastlevel == "survival03") Application.LoadLevel("LoadSurvival");
        }
	}
	/// <summary>
	/// With no network only the error text is shown. level_B[0] is left unset, so Update's reset
	/// path does not run and can_push stays false.
	/// </summary>
	public virtual void  AwardGold (){if (Stuff.network_on != "NotReachable") {GameObject.Find("Text_status").guiText.text = "Please wait\nContacting server...";TapjoyAndroid.awardTapPoints(800);Stuff.level_B[0] = 1;} else GameObject.Find("Text_status").guiText.text = "Error:\nNo Internet";}	
	/// <summary>
	/// Runs every frame; ShowAd clears gold_deposited at once so only one coroutine starts. A failed
	/// award gives the buttons and keys back.
	/// </summary>
	public virtual void  Update (){if (Stuff.gold_deposited == 1 && Stuff.level_B[0] == 1) StartCoroutine(ShowAd());
		else if (Stuff.gold_deposited == 2 && Stuff.level_B[0] == 1) {Stuff.gold_deposited = 0; Stuff.level_B[0] = 0; can_push = true; GameObject.Find("Text_status").guiText.text = "Error Occured";}}
	public virtual IEnumerator  ShowAd (){
		RevMob.SDK.ShowPopup("YOUR_REVMOB_APP_ID");
		Stuff.gold_deposited = 0; //disable ad until closed
		EasySave.encryptionOn = true;
		EasySave.encryptionPassword = Stuff.easysavePasswd;
		EasySave.save(Stuff.level_B, "tyr5gvbweq");
		yield return new WaitForSeconds (3); //wait 3s
		// Not 1, so hardware_buttons_earn can leave the screen; not 0, so the level stats offer no second award.
		Stuff.level_B[0] = 800;
		GameObject.Find("Text_status").guiText.text = "";
	}
}
