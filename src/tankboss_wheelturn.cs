/*
 * Spins a wheel in step with the tank's travel: the x-rotation is -45 degrees per unit the tank
 * has moved from its start x, so 2 units to the right gives -90 degrees, while the y-rotation
 * stays fixed at -90.
 */
using System;
using UnityEngine;
[System.Serializable]
public class tankboss_wheelturn : MonoBehaviour
{
    public Transform tankboss;

    private float start_position;

    private float current_position;

    private float distance_moved;

    public virtual void Start()
    {
        this.start_position = this.tankboss.position.x;
        this.current_position = this.tankboss.position.x;
    }

    public virtual void Update()
    {
        this.current_position = this.tankboss.position.x;
        this.distance_moved = (this.current_position - this.start_position) * -45;
        this.transform.eulerAngles = new Vector3(this.distance_moved, -90, 0);
    }
}
