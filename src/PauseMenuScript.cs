/*
 * Draws the pause panel centred on screen while this component is enabled; UpdateScript enables
 * and disables it when pausing and resuming.
 */
using System;
using UnityEngine;
[System.Serializable]
public class PauseMenuScript : MonoBehaviour
{
    public GUISkin newSkin;

    public Texture2D mute_texture;

    public Texture2D on_texture;

    private Texture2D volume_texture;

    public Font thefont;

    public virtual void thePauseMenu()
    {
        if (Stuff.volume_on)
            this.volume_texture = on_texture;
        else
            this.volume_texture = mute_texture;

        // A 300x210 group centred on screen; the button rect is relative to this group.
        GUI.BeginGroup(new Rect(Screen.width / 2 - 150, (Screen.height - 210) / 2, 300, 210));
        GUI.Box(new Rect(0, 0, 300, 210), "PAUSED");
        
        if (GUI.Button(new Rect(55, 80, 180, 60), "Main Menu"))
        {
            // Time scale is restored before Menu loads, because timeScale carries across scene
            // loads and the menu would otherwise start frozen.
            Stuff.paused = false;
            Time.timeScale = 1;
            Application.LoadLevel("Menu");
        }

        GUI.EndGroup();
    }

    public virtual void OnGUI()
    {
        GUI.depth = 0;
        GUI.skin = this.newSkin;
        GUI.skin.font = thefont;
        thePauseMenu();
    }
}
