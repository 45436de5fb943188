/*
 * Toggles pause when the pause joystick is tapped or when Return, Menu or Escape is pressed.
 * Pausing freezes time and enables the PauseMenuScript on the same object, and resuming undoes
 * both. Input is ignored once Stuff.health is zero or below.
 */
using System;
using UnityEngine;
[System.Serializable]
public class UpdateScript : MonoBehaviour
{
    public Joystick pause_button;

    public bool pushed;

    public virtual void Update()
    {
        if (pause_button.IsFingerFrameDown() || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (Stuff.health > 0)
            {
                GC.Collect();
                // pushed tracks the pause state locally, and the two branches mirror each other.
                if (pushed == false)
                {
                    pushed = true;
                    Stuff.paused = true;
                    Time.timeScale = 0;
                    ((PauseMenuScript)this.GetComponent(typeof(PauseMenuScript))).enabled = true;
                }
                else if (pushed == true)
                {
                    pushed = false;
                    Stuff.paused = false;
                    Time.timeScale = 1;
                    ((PauseMenuScript)this.GetComponent(typeof(PauseMenuScript))).enabled = false;
                }
            }
        }
    }
}
