/*
 * Sets this object's AudioSource volume once on Awake by dividing Stuff.volume_fx by 100.
 */
using System;
using UnityEngine;
[System.Serializable]
public class volume_soundfx : MonoBehaviour
{
    public virtual void Awake()
    {
        this.audio.volume = Stuff.volume_fx / 100;
    }
}
