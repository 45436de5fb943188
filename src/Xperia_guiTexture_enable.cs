/*
 * Two small components follow Stuff.XperiaKeyPad every frame. The first hides its GUITexture while
 * the flag is set and shows it otherwise; the second switches its GUIText between two messages.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Xperia_guiTexture_enable : MonoBehaviour
{
    public virtual void Update()
    {
        if (Stuff.XperiaKeyPad)
            this.guiTexture.enabled = false;
        else if (!Stuff.XperiaKeyPad)
            this.guiTexture.enabled = true;
    }
}

/// <summary>
/// A status label reading Keyboard Active while the flag is set.
/// </summary>
[System.Serializable]
public class Xperia_keyboardchecktest : MonoBehaviour
{
    public virtual void Update()
    {
        if (Stuff.XperiaKeyPad)
            this.guiText.text = "Keyboard Active";
        else if (!Stuff.XperiaKeyPad)
            this.guiText.text = "Get rid of Ammo!";

    }
}
