/*
 * Moves the select GUITexture to its stored x and y, keeping z, and centres a 100-pixel square
 * image on that point.
 */
using UnityEngine;
[System.Serializable]
public class customize_position_select : MonoBehaviour {
	public virtual void  Awake (){
		Vector3 position = transform.position;
		position.x = Stuff.custom_select_x;
		transform.position = position;
		position = transform.position;
		position.y = Stuff.custom_select_y;
		transform.position = position;
		gameObject.guiTexture.pixelInset = new Rect(-50,-50,100,100);
	}
}
