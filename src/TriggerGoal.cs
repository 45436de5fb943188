using System;
using UnityEngine;
/// <summary>
/// The level's goal: once can_trigger is set, the player entering it wins the level.
/// </summary>
[System.Serializable]
public class TriggerGoal : MonoBehaviour
{
    public bool can_trigger;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player" && this.can_trigger)
            Stuff.level_goal = true;
    }
}
