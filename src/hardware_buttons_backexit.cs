/*
 * Sets Stuff.exit on back, which exit_checker_script turns into the exit dialog.
 */
using UnityEngine;
[System.Serializable]
public class hardware_buttons_backexit : MonoBehaviour {
	public virtual void  Update (){	if (Input.GetKeyDown(KeyCode.Escape)) Stuff.exit = true;}	//Android back button
}
