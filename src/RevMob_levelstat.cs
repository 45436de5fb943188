/*
 * Shows a RevMob popup on alternate runs of Start by toggling Stuff.popup, and shows none while
 * Stuff.weapon_id[9] reads armed.
 */
using System;
using UnityEngine;
[System.Serializable]
public class RevMob_levelstat : MonoBehaviour
{
    public virtual void Start()
    {
        if (Stuff.popup && Stuff.weapon_id[9] != "armed")
        {
            RevMob.SDK.ShowPopup("YOUR_REVMOB_APP_ID");
            Stuff.popup = false;
        }
        else if (!Stuff.popup)
            Stuff.popup = true;
    }
}
