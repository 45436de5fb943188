/*
 * Each frame, mirrors Stuff.exit. When it is set, this enables exit_confirm_script, disables
 * GUI_linkbutton and dims the object named Plane to quarter grey; when it is clear, all three are
 * reversed.
 */
using UnityEngine;
[System.Serializable]
public class exit_checker_script : MonoBehaviour {
	public virtual void  Update (){
		if (Stuff.exit) {
			(GetComponent (typeof(exit_confirm_script)) as MonoBehaviour).enabled = true;
			(GetComponent (typeof(GUI_linkbutton)) as MonoBehaviour).enabled = false;
			GameObject.Find("Plane").renderer.material.color = new Color(0.25f,0.25f,0.25f,1);
		} else if (!Stuff.exit) { 
			(GetComponent (typeof(exit_confirm_script)) as MonoBehaviour).enabled = false;
			(GetComponent (typeof(GUI_linkbutton)) as MonoBehaviour).enabled = true;
			GameObject.Find("Plane").renderer.material.color = Color.white;
		} 
	}
}
