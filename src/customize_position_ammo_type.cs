/*
 * Moves this object to the stored select position, 0.001 further left, keeping its z.
 */
using UnityEngine;
[System.Serializable]
public class customize_position_ammo_type : MonoBehaviour {
	public virtual void  Start (){Vector3 position = transform.position;position.x = Stuff.custom_select_x-0.001f;transform.position = position;position = transform.position;position.y = Stuff.custom_select_y;transform.position = position;}
}
