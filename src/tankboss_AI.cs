/*
 * Moves the tank boss along x between two border transforms in a loop: it waits 2–4 s, picks a
 * random x between the borders, drives there and slows over the last unit. Three flags act as a
 * state machine: get_new_position picks a target, should_move drives toward it and
 * get_new_waittime starts a wait. While moving, y is pinned to the starting height.
 */
using System;
using UnityEngine;
[System.Serializable]
public class tankboss_AI : MonoBehaviour
{
    private float height_position;

    public Transform borderL;

    public Transform borderR;

    public float next_position_x;

    public float speed = 0.1f;

    public float current_speed;

    private bool at_position;

    private bool get_new_waittime;

    private bool should_move;

    /// <summary>
    /// True at start, so the first move begins without a wait.
    /// </summary>
    private bool get_new_position = true;

    private float random_waittime;

    private float current_time;

    public int direction;

    public virtual void Start()
    {
        this.current_time = 0;
        this.height_position = this.transform.position.y;
    }

    public virtual void Update()
    {
        if (get_new_waittime)
        {
            this.random_waittime = UnityEngine.Random.Range(2f, 4f);
            // at_position counts the wait down; when it ends, a new target is chosen.
            this.at_position = true;
            this.get_new_waittime = false;
        }

        if (at_position)
        {
            this.random_waittime -= Time.deltaTime;
            if (this.random_waittime <= 0)
            {
                this.get_new_position = true;
                this.at_position = false;
            }
        }

        if (get_new_position)
        {
            this.next_position_x = UnityEngine.Random.Range(this.borderL.position.x, this.borderR.position.x);
            // An equal x gets direction 1, and the arrival check below then ends that move at
            // once.
            if (this.next_position_x < this.transform.position.x)
                this.direction = -1;
            
            if (this.next_position_x >= this.transform.position.x)
                this.direction = 1;

            this.current_speed = this.speed;
            this.should_move = true;
            this.get_new_position = false;
        }

        if (should_move && get_new_position != true)
        {
            Vector3 position = this.transform.position;
            position.y = this.height_position;
            this.transform.position = position;
            // Drives at full speed until within one unit of the target.
            if (this.direction == 1)
                if (this.transform.position.x <= this.next_position_x - 1)
                    this.transform.Translate(Time.deltaTime * this.current_speed * this.direction, 0, 0);
            if (this.direction == 1)
                if (this.transform.position.x > this.next_position_x - 1)
            {
                // Within the last unit, speed shrinks by about 1% per frame but never below half
                // of speed; with speed 0.1 it goes 0.099, 0.098 and so on down to 0.05.
                this.current_speed = Mathf.Max(this.current_speed / 1.01f, this.speed / 2);
                this.transform.Translate(Time.deltaTime * this.current_speed * this.direction, 0, 0);
            }
            if (this.direction == -1)
                if (this.transform.position.x >= this.next_position_x + 1)
                    this.transform.Translate(Time.deltaTime * this.current_speed * this.direction, 0, 0);
            if (this.direction == -1)
                if (this.transform.position.x < this.next_position_x + 1)
            {
                this.current_speed = Mathf.Max(this.current_speed / 1.01f, this.speed / 2);
                this.transform.Translate(Time.deltaTime * this.current_speed * this.direction, 0, 0);
            }

            // Reaching or passing the target x starts a new wait; any overshoot is at most one
            // frame's step.
            if (this.direction == 1)
                if (this.transform.position.x >= this.next_position_x)
            {
                this.get_new_waittime = true;
                this.should_move = false;
            }

            if (this.direction == -1)
                if (this.transform.position.x <= this.next_position_x)
            {
                this.get_new_waittime = true;
                this.should_move = false;
            }
        }
    }
}
