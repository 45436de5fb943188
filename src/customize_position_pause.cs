/*
 * Moves the pause GUITexture to its stored x and y, keeping z, and centres a 90-pixel square image
 * on that point.
 */
using UnityEngine;
[System.Serializable]
public class customize_position_pause : MonoBehaviour {
	public virtual void  Awake (){
		Vector3 position = transform.position;
		position.x = Stuff.custom_pause_x;
		transform.position = position;
		position = transform.position;
		position.y = Stuff.custom_pause_y;
		transform.position = position;
		gameObject.guiTexture.pixelInset = new Rect(-45,-45,90,90);
	}
}
