using System;
using UnityEngine;
/// <summary>
/// A touch control on a GUITexture. Each call reads Input.touches, so the order in which objects
/// update does not matter.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    public virtual bool IsFingerFrameDown()
    {
        return this.touched(TouchPhase.Began);
    }

    public virtual bool IsFingerFrameUp()
    {
        return this.touched(TouchPhase.Ended, TouchPhase.Canceled);
    }

    public virtual bool IsFingerDown()
    {
        return this.touched(TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary);
    }

    private bool touched(params TouchPhase[] phases)
    {
        foreach (Touch touch in Input.touches)
            if (Array.IndexOf(phases, touch.phase) >= 0 && this.guiTexture.HitTest(touch.position))
                return true;
        return false;
    }
}
