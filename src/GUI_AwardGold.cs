/*
 * Shows the gold a level earned and lets the player send it as Tapjoy tap points once the device
 * is online. OnGUI writes two scene texts and draws the award button, or shows an offline or
 * sending message instead. Update reacts when Stuff.gold_deposited reads 1 or 2. coin_memory holds
 * the amount sent, so a failure can put it back into Stuff.level_awarded_gold and offer the button
 * again.
 */
using System;
using UnityEngine;
[System.Serializable]
public class GUI_AwardGold : MonoBehaviour
{
    /// <summary>
    /// The amount handed to awardTapPoints, kept so that a failed deposit can restore it.
    /// </summary>
    private int coin_memory;

    public bool text_posted;

    public bool button_pushed;

    public Font thefont;

    public virtual void Awake()
    {
        TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);
        // Zeroed so that Update shows no result until the new award reports one.
        Stuff.gold_deposited = 0;
        Stuff.network_on = Application.internetReachability.ToString();
    }

    public virtual void OnGUI()
    {
        GUI.skin.font = thefont;
        // Reachability is read again on every GUI pass; the string compared below is the enum name
        // NotReachable.
        Stuff.network_on = Application.internetReachability.ToString();
        // text_posted makes the score text get written once rather than on every GUI pass.
        if (Stuff.network_on != "NotReachable" && !text_posted)
        {
            GameObject.Find("Text_EnemyAccuracy").guiText.text = "Enemy Kills x Accuracy =";
            GameObject.Find("Text_GoldAwarded").guiText.text = Stuff.level_awarded_gold + " Gold Coins";
            text_posted = true;
        }

        // No button appears when nothing was earned, or after a press until a failure clears
        // button_pushed.
        if (Stuff.network_on != "NotReachable" && !button_pushed && Stuff.level_awarded_gold != 0)
        {
            if (GUI.Button(new Rect(Screen.width / 10, Screen.height / 1.8f, 180, 50), "Award Gold Coins"))
            {
                this.audio.Play();
                GameObject.Find("Text_EnemyAccuracy").guiText.text = string.Empty;
                GameObject.Find("Text_GoldAwarded").guiText.text = string.Empty;
                // The level total is moved into coin_memory and cleared before the award call.
                this.coin_memory = Stuff.level_awarded_gold;
                Stuff.level_awarded_gold = 0;
                Stuff.gold_deposited = 0;
                TapjoyAndroid.awardTapPoints(this.coin_memory);
                this.button_pushed = true;
            }
        }
        else if (Stuff.network_on == "NotReachable")
        {
            GameObject.Find("Text_EnemyAccuracy").guiText.text = "No internet connection.\n Please connect to the internet\n to award Gold Coins.";
            GameObject.Find("Text_GoldAwarded").guiText.text = string.Empty;
        }
        else if (Stuff.network_on != "NotReachable" && button_pushed)
        {
            GameObject.Find("Text_EnemyAccuracy").guiText.text = "Sending to server...";
            GameObject.Find("Text_GoldAwarded").guiText.text = string.Empty;
        }
    }

    public virtual void OnApplicationFocus()
    {
        Stuff.network_on = Application.internetReachability.ToString();
    }

    public virtual void Update()
    {
        // A value of 1 means success: the result is shown and the component disables itself, which
        // stops both OnGUI and Update.
        if (Stuff.gold_deposited == 1)
        {
            GameObject.Find("Text_EnemyAccuracy").guiText.text = "Gold Coins Awarded!";
            GameObject.Find("Text_GoldAwarded").guiText.text = string.Empty;
            Stuff.level_awarded_gold = 0;
            ((GUI_AwardGold)this.GetComponent(typeof(GUI_AwardGold))).enabled = false;
        }
        else if (Stuff.gold_deposited == 2)
        {
            // A value of 2 means failure: the saved amount is restored and button_pushed is
            // cleared, so OnGUI offers the button again.
            GameObject.Find("Text_EnemyAccuracy").guiText.text = "Error Occured";
            GameObject.Find("Text_GoldAwarded").guiText.text = "Please try again.";
            Stuff.level_awarded_gold = this.coin_memory;
            this.button_pushed = false;
        }
    }
}
