/*
 * Aims like turret_gun, turning toward KillerBean each frame with the same eased Slerp, but never
 * fires.
 */
using System;
using UnityEngine;
[System.Serializable]
public class turret_gun_lookat : MonoBehaviour
{
    public Transform target;

    public Transform bulletPrefab;

    public float speed = 1000f;

    public object faireFeu;

    public int cadence = 4;

    public float time_wait = 0.8f;

    private float time_wait_count;

    public virtual void Start()
    {
        // Points the turret at the scene object named KillerBean.
        if (!object.Equals(target, "KillerBean"))
        {
            target = GameObject.Find("KillerBean").transform;
        }
    }

    public virtual void Update()
    {
        // The turn closes a fraction of the remaining angle each frame, so it slows as it nears
        // the target.
        Quaternion lookRotation = Quaternion.LookRotation(target.position - this.transform.position, Vector3.up);
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * 3);
    }
}
