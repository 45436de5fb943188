/*
 * Sets this object's GUIText to the reset and dragging instructions.
 */
using UnityEngine;
[System.Serializable]
public class customize_box_text : MonoBehaviour {
	public virtual void  Start (){guiText.text = "Controls are reset.\nDrag the buttons to reposition.\nTry not to overlap.";}
}
