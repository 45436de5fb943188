/*
 * On any of six navigation keys, leaves the level stats screen. It goes to Earn when level_B[0] is
 * 0, the network is reachable, weapon_id[9] is not "armed" and the last level was not level01.
 * Otherwise level01 goes to LoadLevel, and a reachable network without "armed" goes to ad_screen.
 * Any other case goes to the loader for the last level's family.
 */
using UnityEngine;
[System.Serializable]
public class hardware_buttons_levelstats : MonoBehaviour {
	public virtual void  Update (){
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown("joystick button 0")
		|| Input.GetKeyDown("joystick button 3") || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Pause))
			if (Stuff.level_B[0] == 0 && Stuff.network_on != "NotReachable" && Stuff.weapon_id[9] != "armed" && Stuff.lastlevel != "level01") {
			// Clears any earlier result, so earn_gui's Update reacts only to the outcome of the
			// new award request.
			Stuff.gold_deposited = 0;
			Application.LoadLevel("Earn");
		} else if (Stuff.lastlevel == "level01") Application.LoadLevel("LoadLevel");
				else if (Stuff.network_on != "NotReachable" && Stuff.weapon_id[9] != "armed") Application.LoadLevel("ad_screen");
				else if (Stuff.lastlevel == "level02" || Stuff.lastlevel == "level03" || Stuff.lastlevel == "level04" || Stuff.lastlevel == "level05" || Stuff.lastlevel == "level06" || Stuff.lastlevel == "level07" || Stuff.lastlevel == "level08") Application.LoadLevel("LoadLevel");
				else if (Stuff.lastlevel == "B_level01" || Stuff.lastlevel == "B_level02" || Stuff.lastlevel == "B_level03" || Stuff.lastlevel == "B_level04") Application.LoadLevel("LoadLevel2");
				else if (Stuff.lastlevel == "survival01" || Stuff.lastlevel == "survival02" || Stuff.lastlevel == "survival03") Application.LoadLevel("LoadSurvival");
	}
}
