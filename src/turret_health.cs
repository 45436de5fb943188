/*
 * Turret health: a hit is accepted only after a recover_time cooldown. At zero health the turret
 * is destroyed, leaving an explosion, optional smoke and 4 added kills.
 */
using System;
using UnityEngine;
[System.Serializable]
public class turret_health : MonoBehaviour
{
    public float AI_health = 300;

    public float recover_time = 0.2f;

    private float recover_time_count;

    public Transform blowup_Prefab;

    public Transform smoke_Prefab;

    public virtual void apply_damage(float damage)
    {
        // The equality test works because Update clamps the countdown to exactly 0.
        if (this.recover_time_count == 0)
        {
            this.AI_health = this.AI_health - damage;
            this.recover_time_count = this.recover_time;
        }
    }

    public virtual void Update()
    {
        this.recover_time_count = Mathf.Max(0, this.recover_time_count - Time.deltaTime);
        if (this.AI_health <= 0)
        {
            // Destroy takes effect at the end of the frame, so the spawns below can still read the
            // position.
            UnityEngine.Object.Destroy(this.gameObject);
            Instantiate(this.blowup_Prefab, this.transform.position, Quaternion.identity);
            if (this.smoke_Prefab != null)
                Instantiate(this.smoke_Prefab, this.transform.position, Quaternion.identity);
            Stuff.level_kills += 4;
        }
    }
}
