/*
 * Holds the tank boss's own health and a count of guns destroyed, which tankboss_health raises.
 * When health reaches zero or three guns are gone, it explodes once, sets can_trigger on
 * trigger_goal's TriggerGoal, adds 4 kills and destroys itself.
 */
using System;
using UnityEngine;
[System.Serializable]
public class tankboss_dead : MonoBehaviour
{
    public int guns_destroyed;

    public Transform blowup_Prefab;

    public Transform other;

    public float wait_till_fadeout = 3;

    public float wait_till_lvl_change = 4;

    public bool triggered;

    public float AI_health = 350;

    public float recover_time = 0.2f;

    private float recover_time_count;

    public virtual void apply_damage(float damage)
    {
        // Damage counts only once the cooldown has run out; each hit starts a recover_time window,
        // so at 0.2 s no more than five hits land per second.
        if (this.recover_time_count == 0)
        {
            this.AI_health = this.AI_health - damage;
            this.recover_time_count = this.recover_time;
        }
    }

    public virtual void Update()
    {
        // Mathf.Max clamps the countdown to exactly 0, which the equality test in apply_damage
        // relies on.
        this.recover_time_count = Mathf.Max(0, this.recover_time_count - Time.deltaTime);
        if (this.AI_health <= 0 || this.guns_destroyed >= 3)
            if (this.triggered == false)
        {
            // triggered keeps the explosion and kill credit from repeating before Destroy takes
            // effect at the end of the frame.
            this.triggered = true;
            Instantiate(this.blowup_Prefab, this.transform.position, Quaternion.identity);
            GameObject go_target = GameObject.Find("trigger_goal");
            TriggerGoal trigger_char = (TriggerGoal)go_target.GetComponent(typeof(TriggerGoal));
            trigger_char.can_trigger = true;
            Stuff.level_kills += 4;

            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
