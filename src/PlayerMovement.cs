using System;
using UnityEngine;
/// <summary>
/// The player's mode, speed and direction, which PlayerJumping reads and writes every frame, and the
/// left and right touch controls.
/// </summary>
[System.Serializable]
public class PlayerMovement : MonoBehaviour
{
    public static int movement_direction = 1;

    public static int shoot_direction = 1;

    public bool player_can_move = true;

    public playerStates current_mode = playerStates.Idle;

    public float current_speed;

    public Transform player_graphic_pointer;

    public string animation_idle = "Idle";

    public Vector3 last_velocity;

    public Joystick mobile_left;

    public Joystick mobile_right;

    public virtual void Update()
    {
        this.last_velocity = this.rigidbody.velocity;
    }

    public virtual void play_animation(string name)
    {
        this.player_graphic_pointer.GetComponent<Animation>().Play(name);
    }

    /// <summary>
    /// -1 while the left control is held, +1 while the right one is held; the keypad's axis when
    /// Stuff.XperiaKeyPad is set.
    /// </summary>
    public virtual Vector3 return_real_axis()
    {
        if (Stuff.XperiaKeyPad)
            return new Vector3(Input.GetAxis("Horizontal"), 0, 0);
        if (this.mobile_left.IsFingerDown())
            return new Vector3(-1, 0, 0);
        if (this.mobile_right.IsFingerDown())
            return new Vector3(1, 0, 0);
        return Vector3.zero;
    }
}
