/*
 * Shows a RevMob popup when the object starts, unless Stuff.weapon_id[9] reads armed.
 */
using System;
using UnityEngine;
[System.Serializable]
public class RevMob_popup : MonoBehaviour
{
    public virtual void Start()
    {
        if(Stuff.weapon_id[9] != "armed")
            RevMob.SDK.ShowPopup("YOUR_REVMOB_APP_ID"); 
    }
}
