/*
 * Once Stuff.Loaded is true, shows a single RevMob popup unless weapon_id[9] reads armed; clearing
 * first_start stops it repeating every frame.
 */
using System;
using UnityEngine;
[System.Serializable]
public class RevMob_menu : MonoBehaviour
{
    public virtual void Update()
    {
        if (Stuff.Loaded == true && Stuff.first_start && Stuff.weapon_id[9] != "armed")
        {
            RevMob.SDK.ShowPopup("YOUR_REVMOB_APP_ID");
            Stuff.first_start = false;
        }
    }
}
