/*
 * Pulses a level button's grey brightness while its level is open (scene LoadLevel) or its level_B
 * entry is 5 (scene LoadLevel2).
 */
using System;
using UnityEngine;
[System.Serializable]
public class button_flash : MonoBehaviour
{
    public int levelInteger;

    private float flashcolor = 0.35f;

    private bool forward = true;

    public virtual void Update()
    {
        if (Application.loadedLevelName == "LoadLevel" && Stuff.level_unlocked[this.levelInteger] == "open")
        {
            this.guiTexture.color = new Color(this.flashcolor, this.flashcolor, this.flashcolor, 1);
        }

        if (Application.loadedLevelName == "LoadLevel2" && Stuff.level_B[this.levelInteger] == 5)
        {
            this.guiTexture.color = new Color(this.flashcolor, this.flashcolor, this.flashcolor, 1);
        }

        // Sin gives -1..1, but Lerp clamps t to 0..1, so the brightness stays at 0.4 for half of
        // each cycle of about 2.1 s and rises to 0.8 in the other half; the new value is applied
        // on the next frame.
        this.flashcolor = Mathf.Lerp(0.4f, 0.8f, Mathf.Sin(Time.time * 3));
    }
}
