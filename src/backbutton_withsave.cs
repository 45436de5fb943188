/*
 * When Escape is pressed, saves the progress arrays, the kill total and the best times through
 * encrypted EasySave, then stops the billing service and quits. pushed makes this run only once.
 */
using System;
using UnityEngine;
[System.Serializable]
public class backbutton_withsave : MonoBehaviour
{
    public bool pushed;

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && pushed == false)
        {

            this.pushed = true;
            GameObject.Find("Text_gamesave").guiText.text = "Saving...";
            // The device ID goes into slot 0 of both arrays so that it is stored with them.
            Stuff.weapon_id[0] = Stuff.deviceID;
            Stuff.bonus_items[0] = Stuff.deviceID;

            // The encryption settings are set first because the save calls below use them.
            EasySave.encryptionOn = true;
            EasySave.encryptionPassword = Stuff.easysavePasswd;
            EasySave.save(Stuff.weapon_id, "fsj2hkj34", EasySave.Mode.EasySave);
            EasySave.save(Stuff.level_unlocked, "iouew3jkdsf", EasySave.Mode.EasySave);
            EasySave.save(Stuff.bonus_items, "gfdgjkl90fd", EasySave.Mode.EasySave);
            EasySave.saveInt(Stuff.total_kills, "vbc09dj41", EasySave.Mode.EasySave);
            EasySave.save(Stuff.best_times, "p45jklhe098u", EasySave.Mode.EasySave);
            GameObject.Find("Text_gamesave").guiText.text = "Game Saved...";

            IABAndroid.stopBillingService();
            Application.Quit();
        }
    }
}
