/*
 * Moves this object to the stored select position shifted by +0.002 in x and -0.015 in y; for
 * example, (0.1, 0.9) gives (0.102, 0.885).
 */
using UnityEngine;
[System.Serializable]
public class customize_position_ammo_amount : MonoBehaviour {
	public virtual void  Start (){Vector3 position = transform.position;position.x = Stuff.custom_select_x+0.002f;transform.position = position;position = transform.position;position.y = Stuff.custom_select_y-0.015f;transform.position = position;}
}
