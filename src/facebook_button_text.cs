/*
 * Shows the coin offer text unless best_times[0] is 20.
 */
using UnityEngine;
[System.Serializable]
public class facebook_button_text : MonoBehaviour {
	public virtual void  Start (){if (Stuff.best_times[0] != 20) guiText.text = "Like on Facebook\nfor 100 Coins!";}
}
