/*
 * Moves the left GUITexture to its stored x and y, keeping z, and centres a 120-pixel square image
 * on that point.
 */
using UnityEngine;
[System.Serializable]
public class customize_position_left : MonoBehaviour {
	public virtual void  Awake (){
		Vector3 position = transform.position;
		position.x = Stuff.custom_left_x;
		transform.position = position;
		position = transform.position;
		position.y = Stuff.custom_left_y;
		transform.position = position;
		gameObject.guiTexture.pixelInset = new Rect(-60,-60,120,120);
	}
}
