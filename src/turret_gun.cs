/*
 * Turns a turret toward KillerBean and fires a bullet from its child shoot_from every time_wait
 * seconds, playing the gunshot only when volume is on. Update aims the turret, then calls
 * TurretShoot on every frame, which either fires and restarts the countdown or counts it down.
 */
using System;
using UnityEngine;
[System.Serializable]
public class turret_gun : MonoBehaviour
{
    public Transform target;

    public Transform bulletPrefab;

    public Transform muzzleflash;

    public float speed = 1000f;

    public object faireFeu;

    public int cadence = 4;

    public AudioClip gunshot;

    public float time_wait = 0.8f;

    /// <summary>
    /// Starts at 0, so the first shot goes off on the first frame.
    /// </summary>
    private float time_wait_count;

    public virtual void Start()
    {
        this.audio.clip = this.gunshot;
        if (!object.Equals(target, "KillerBean"))
        {
            target = GameObject.Find("KillerBean").transform;
        }
    }

    public virtual void Update()
    {
        Quaternion lookRotation = Quaternion.LookRotation(target.position - this.transform.position, Vector3.up);
        // A Slerp factor of deltaTime*3 turns a share of the remaining angle each frame, so the
        // turn slows as it nears the target.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * 3);
        // Time.time truncated to whole seconds, which TurretShoot stores in faireFeu.
        int chrono = (int)Time.time;

        TurretShoot(chrono);
    }

    public virtual void TurretShoot(object chrono)
    {
        if (time_wait_count <= 0)
        {
            if (Stuff.volume_on){
                this.audio.Play();
            }

            Transform shoot_from = this.transform.Find("shoot_from");
            UnityEngine.Object.Instantiate(this.muzzleflash, shoot_from.position, this.transform.rotation);
            Transform bullet = (Transform)UnityEngine.Object.Instantiate(this.bulletPrefab, shoot_from.position, this.transform.rotation);
            bullet.rigidbody.AddForce(this.transform.forward * this.speed);
            // Turns off physics collisions between layers 9 and 13 and within layer 9; these are
            // global physics settings, not per-bullet ones.
            Physics.IgnoreLayerCollision(9, 13, true);
            Physics.IgnoreLayerCollision(9, 9, true);
            this.faireFeu = chrono;
            // Because the countdown only runs in the else branch, a frame that fires does not also
            // subtract deltaTime.
            time_wait_count = time_wait;
        }
        else
            time_wait_count = Mathf.Max(0, time_wait_count - Time.deltaTime);
    }
}
