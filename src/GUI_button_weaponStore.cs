/*
 * Draws a Weapon Store button near the bottom of the screen that opens Tapjoy's virtual goods
 * view; ExecuteInEditMode also draws it in the editor.
 */
using System;
using UnityEngine;
[System.Serializable]
[ExecuteInEditMode()]
public class GUI_button_weaponStore : MonoBehaviour
{
    public Font thefont;

    public virtual void OnGUI()
    {
        GUI.skin.font = thefont;
        if (GUI.Button(new Rect((Screen.width / 2.5f), (Screen.height - 75), 120, 40), "Weapon Store"))
        {
            TapjoyAndroid.showVirtualGoods();
        }
    }
}
