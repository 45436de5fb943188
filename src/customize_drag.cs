using UnityEngine;
[System.Serializable]
public class customize_drag : MonoBehaviour {
	private int finger;
	/// <summary>
	/// A touch that begins on the cube while no cube is held takes it; the cube follows that finger in the
	/// main camera's view, keeping its z, and lets go when the finger ends or is cancelled.
	/// </summary>
	public virtual void  Update (){
		foreach (Touch touch in Input.touches) {
			Vector3 point = Camera.main.ScreenToWorldPoint(touch.position);
			point.z = transform.position.z;
			if (Stuff.current_customize == null && touch.phase == TouchPhase.Began && collider.bounds.Contains(point)) {
				Stuff.current_customize = transform;
				finger = touch.fingerId;
			}
			else if (Stuff.current_customize == transform && touch.fingerId == finger) {
				if (touch.phase == TouchPhase.Moved) transform.position = point;
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) Stuff.current_customize = null;
			}
		}
	}
}
