/*
 * Turns a launcher toward KillerBean and fires grenades at intervals that get shorter the longer
 * the survival timer has run. Start caches the Timer on Timer_object. Update picks the interval
 * from time_lasted and counts down. When the count runs out, it spawns a muzzle flash and a
 * grenade at the child shoot_from, sets the grenade's hop and pushes it forward.
 */
using System;
using UnityEngine;
[System.Serializable]
public class survival_grenade : MonoBehaviour
{
    public Transform target;

    public Transform bulletPrefab;

    public Transform muzzleflash;

    public float speed = 1000f;

    public AudioClip gunshot;

    /// <summary>
    /// Recomputed on every frame in Update from the timer.
    /// </summary>
    public float time_wait = 20;

    /// <summary>
    /// Starts at 20, so the first grenade comes 20 s in; after each shot it resets to time_wait.
    /// </summary>
    public float time_wait_count = 20;

    private Timer get_time;

    public float new_hop = 14;

    public virtual void Start()
    {
        this.audio.clip = this.gunshot;
        if (!object.Equals(target, "KillerBean"))
        {
            // Points the launcher at the scene object named KillerBean.
            target = GameObject.Find("KillerBean").transform;
        }

        this.get_time = (Timer)GameObject.Find("Timer_object").GetComponent(typeof(Timer));
    }

    public virtual void Update()
    {
        Quaternion lookRotation = Quaternion.LookRotation(target.position - this.transform.position, Vector3.up);
        // A Slerp factor of deltaTime*4 eases the turn toward the player instead of snapping.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * 4);

        // Interval steps: 45 s before 60 s have passed, then 30 s until 120, 20 s until 180, and
        // 15 s after that.
        if (this.get_time.time_lasted < 60)
            time_wait = 45;
        else if (this.get_time.time_lasted >= 60 && this.get_time.time_lasted < 120)
            time_wait = 30;
        else if (this.get_time.time_lasted >= 120 && this.get_time.time_lasted < 180)
            time_wait = 20;
        else if (this.get_time.time_lasted >= 180)
            time_wait = 15;

        if (time_wait_count <= 0)
        {
            if (Stuff.volume_on){
                this.audio.Play();
            }

            Transform shoot_from = this.transform.Find("shoot_from");
            // The flash sits one unit along -z from the muzzle.
            UnityEngine.Object.Instantiate(muzzleflash, shoot_from.position + new Vector3(0, 0, -1), this.transform.rotation);
            Transform bullet = (Transform)UnityEngine.Object.Instantiate(bulletPrefab, shoot_from.position, Quaternion.identity);
            bullet.GetComponent<survival_grenade_script>().hop = new_hop;
            bullet.rigidbody.AddForce(this.transform.forward * speed);
            // At time_lasted 130, for example, the next grenade follows 20 s later.
            time_wait_count = time_wait;
        }
        else
            time_wait_count = Mathf.Max(0, time_wait_count - Time.deltaTime);
    }
}
