/*
 * Picks the smaller font on screens under 600 pixels wide, then draws one wide button that loads
 * the Customize scene.
 */
using UnityEngine;
[System.Serializable]
public class customize_button : MonoBehaviour {
	public Font font;
	public Font smallFont;
	private Font usefont;
	public virtual void  Awake (){if (Screen.width < 600) usefont = smallFont; else usefont = font;}
	public virtual void  OnGUI (){
		GUI.skin.font = usefont;
		if (GUI.Button (new Rect (Screen.width/4,(Screen.height/1.7f),Screen.width/2,Screen.height/5),"Customize Controls")) Application.LoadLevel("Customize");
	}
}
