using System;
using UnityEngine;
/// <summary>
/// Hands the offer wall's award outcome to the screens that wait for it: Stuff.gold_deposited is 1 on
/// success and 2 on failure.
/// </summary>
[System.Serializable]
public class tapjoy_award_listener : MonoBehaviour
{
    public virtual void OnEnable()
    {
        TapjoyAndroid.succeeded += this.award_succeeded;
        TapjoyAndroid.failed += this.award_failed;
    }

    public virtual void OnDisable()
    {
        TapjoyAndroid.succeeded -= this.award_succeeded;
        TapjoyAndroid.failed -= this.award_failed;
    }

    public virtual void award_succeeded(int amount)
    {
        Stuff.gold_deposited = 1;
    }

    public virtual void award_failed()
    {
        Stuff.gold_deposited = 2;
    }
}
