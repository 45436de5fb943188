/*
 * Keeps Stuff.zoom_out true while any live touch lies on this GUITexture or the up arrow or
 * joystick button 2 is held, and tints the button white then; otherwise zoom_out is false and the
 * button is grey.
 */
using System;
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class zoom_button_script : MonoBehaviour
{
    public int touchCount;

    public virtual void Update()
    {
        int touches = 0;

        foreach (Touch touch in Input.touches)
        {
            // Ended and cancelled touches are skipped, so lifting a finger releases zoom in that
            // same frame.
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                if (guiTexture.HitTest(touch.position))
                {
                    touches++;
                }
            }
        }

        if (touches > 0 || Input.GetKey(KeyCode.UpArrow) || Input.GetKey("joystick button 2"))
        {
            Stuff.zoom_out = true;
            this.guiTexture.color = Color.white;
        }
        else
        {
            Stuff.zoom_out = false;
            this.guiTexture.color = Color.gray;
        }
    }
}
