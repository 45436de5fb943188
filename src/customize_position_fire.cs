/*
 * Moves the fire GUITexture to its stored x and y, keeping z, and centres a 110-pixel square image
 * on that point.
 */
using UnityEngine;
[System.Serializable]
public class customize_position_fire : MonoBehaviour {
	public virtual void  Awake (){
		Vector3 position = transform.position;
		position.x = Stuff.custom_fire_x;
		transform.position = position;
		position = transform.position;
		position.y = Stuff.custom_fire_y;
		transform.position = position;
		gameObject.guiTexture.pixelInset = new Rect(-55,-55,110,110);
	}
}
