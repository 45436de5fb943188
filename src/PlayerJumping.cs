/*
 * Runs a side-scrolling player's airborne behaviour each frame: jumps with a limited number of air
 * jumps, steering in the air, wall jumps and wall slides, landing detection and riding tagged
 * platforms. Update reads touch or keypad input, counts down short timers and moves the player
 * through the states held in the shared PlayerMovement (current_mode, current_speed and the static
 * movement_direction), storing horizontal speed as a magnitude with a separate sign. The collision
 * callbacks find walls from contact points and open the wall-jump windows that Update later uses,
 * while a downward raycast in Update decides landing and falling. Start must run before Update,
 * since both rely on the cached PlayerMovement and CapsuleCollider.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerJumping : MonoBehaviour
{
	public string jump_button_name;

	/// <summary>
	/// Rate, in speed units per second, at which held stick input raises or lowers current_speed
	/// while jumping or falling.
	/// </summary>
	public float air_control;

	public bool rotate_in_air;

	public float jump_strength;

	public float max_jump_speed;

	/// <summary>
	/// Allowed air jumps are measured against jumped; see the counting in Update. Awake overwrites
	/// the inspector value.
	/// </summary>
	public int multi_jumps;

	/// <summary>
	/// Jump counter: 0 on the ground, 1 after a ground jump or wall jump, then raised by 2 for each
	/// air jump.
	/// </summary>
	public int jumped;

	/// <summary>
	/// Extra force added every frame while jumping or falling; the default pulls downward, on top
	/// of gravity.
	/// </summary>
	public Vector3 jump_force;

	public PlayerMovement playerMovement;

	public object animation_component;

	/// <summary>
	/// Set by the collision callbacks when a contact lies to the player's left or right; these
	/// cancel speed toward that wall in the air.
	/// </summary>
	public bool wall_left;

	public bool wall_right;

	public Vector3 last_velocity;

	public LayerMask ignore_layer;

	public bool can_walljump;

	public float min_speed_for_walljump;

	public float walljump_speed;

	public float walljump_up_power;

	public bool walljump_reset_multijump;

	public float time_for_walljump;

	/// <summary>
	/// Seconds left in which a jump press performs a wall jump off a left-hand wall; the right-hand
	/// field works the same way.
	/// </summary>
	private float walljump_left;

	private float walljump_right;

	public bool can_wallslide;

	public float wall_slide_speed;

	public float jumpattack_damage;

	private float jumpattack_bounce;

	public string animation_jump;

	public string animation_fall;

	public string animation_multijump;

	public string animation_gliding;

	public string animation_stopgliding;

	public string animation_walljump;

	public string animation_wallSlide;

	public Joystick mobile_jump;

	public Texture2D jumpbutton_off;

	public Texture2D jumpbutton_on;

	public AudioClip jumpSound;

	public AudioClip jumppunchSound;

	private CapsuleCollider mycollider;

	public RaycastHit raycast_down;

	/// <summary>
	/// Vertical speed captured at the start of a falling step and used as a ceiling at its end.
	/// </summary>
	private float min_falling_speed;

	/// <summary>
	/// Seconds during which stick input toward a just-touched left wall is ignored in the air;
	/// block_right mirrors it.
	/// </summary>
	private float block_left;

	private float block_right;

	private bool force_to_jump;

	/// <summary>
	/// Half the collider height plus 0.1; a ground hit closer than this counts as standing.
	/// </summary>
	public float to_bottom;

	public PlayerJumping()
	{
		jump_button_name = "Fire1";
		air_control = 20f;
		rotate_in_air = true;
		jump_strength = 10f;
		max_jump_speed = 6f;
		multi_jumps = 1;
		jump_force = -Vector3.up;
		// As a LayerMask, -5 has every bit set except bit 2, so the raycasts hit all layers but
		// layer 2.
		ignore_layer = -5;
		min_speed_for_walljump = 4f;
		walljump_speed = 8f;
		walljump_up_power = 8f;
		walljump_reset_multijump = true;
		time_for_walljump = 0.2f;
		wall_slide_speed = 3f;
		jumpattack_damage = 4f;
		jumpattack_bounce = 8f;
		animation_jump = "Jump";
		animation_fall = "Fall";
		animation_multijump = "MultiJump";
		animation_gliding = "StartGliding";
		animation_stopgliding = "StopGliding";
		animation_walljump = "Jump";
		animation_wallSlide = "WallSlide";
	}

	public virtual void Awake()
	{
		// The purchase check can raise the shared count to 3; either way the shared value replaces
		// multi_jumps, so the inspector value never survives Awake.
		if (Stuff.bonus_items[1] == "bought")
		{
			Stuff.bought_multijump = 3;
		}
		multi_jumps = Stuff.bought_multijump;
	}

	public virtual bool return_real_jump()
	{
		// On the touch path the jump fires only on the frame the finger goes down, so holding the
		// button does not repeat jumps.
		if (!Stuff.XperiaKeyPad)
		{
			return mobile_jump.IsFingerFrameDown();
		}
		return Stuff.XperiaKeyPad && Input.GetKeyDown("joystick button 0");
	}

	public virtual void Start()
	{
		playerMovement = GetComponent(typeof(PlayerMovement)) as PlayerMovement;
		if (GetComponent(typeof(Animation2D)))
		{
			animation_component = GetComponent(typeof(Animation2D));
		}
		// Checked after Animation2D, so if both components exist the 3D one is kept.
		if (GetComponent(typeof(Animation3D)))
		{
			animation_component = GetComponent(typeof(Animation3D));
		}
		// Update reads this collider's bounds every frame, so the object needs a CapsuleCollider.
		mycollider = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
	}

	/// <summary>
	/// Turns the graphic to face direction (1 gives 90 degrees, -1 gives -90) and clears the jump
	/// counter so a full set of jumps is available again.
	/// </summary>
	public virtual void jump_now(int direction)
	{
		force_to_jump = true;
		Vector3 eulerAngles = playerMovement.player_graphic_pointer.eulerAngles;
		eulerAngles.y = 90 * direction;
		playerMovement.player_graphic_pointer.eulerAngles = eulerAngles;
		jumped = 0;
	}

	public virtual void Update()
	{
		if (mobile_jump.IsFingerFrameDown())
		{
			GameObject.Find("jumpButton").guiTexture.texture = jumpbutton_on;
		}
		// Nothing below runs while movement is disabled, climbing or hit, including timers and the
		// ground check.
		if (!playerMovement.player_can_move || playerMovement.current_mode == playerStates.Climbing || playerMovement.current_mode == playerStates.Hit)
		{
			return;
		}
		// Example: a collider 2 units tall gives 1.1.
		to_bottom = mycollider.bounds.size.y / 2f + 0.1f;
		bool gliding = false;
		// All four timers count down in seconds and stop at zero.
		walljump_left = Mathf.Max(0f, walljump_left - Time.deltaTime);
		walljump_right = Mathf.Max(0f, walljump_right - Time.deltaTime);
		block_left = Mathf.Max(0f, block_left - Time.deltaTime);
		block_right = Mathf.Max(0f, block_right - Time.deltaTime);
		if (walljump_right > 0f)
		{
			Debug.Log("wall right");
			// A wall jump needs the player airborne or sliding; it pushes away from the wall and
			// reverses direction.
			if (return_real_jump() && ((playerMovement.current_mode == playerStates.Falling || playerMovement.current_mode == playerStates.Jumping) || playerMovement.current_mode == playerStates.WallSlide))
			{
				if (Stuff.volume_on)
				{
					audio.clip = jumpSound;
					audio.Play();
				}
				// The 0.1 step away from the wall keeps the next physics step from treating the
				// player as still touching it.
				Vector3 position = transform.position;
				position.x = transform.position.x - 0.1f;
				transform.position = position;
				Vector3 velocity = rigidbody.velocity;
				velocity.y = walljump_up_power;
				rigidbody.velocity = velocity;
				// Speed is a magnitude; the static direction set next supplies the sign, here away
				// from the right wall.
				playerMovement.current_speed = walljump_speed;
				PlayerMovement.movement_direction = -1;
				walljump_right = 0f;
				walljump_left = 0f;
				Vector3 eulerAngles = playerMovement.player_graphic_pointer.eulerAngles;
				eulerAngles.y = 90 * PlayerMovement.movement_direction;
				playerMovement.player_graphic_pointer.eulerAngles = eulerAngles;
				// Setting jumped to 1 gives the player the same air jumps as after a ground jump.
				if (walljump_reset_multijump)
				{
					jumped = 1;
				}
				playerMovement.current_mode = playerStates.Jumping;
				playerMovement.play_animation(animation_walljump);
				// Returning skips the rest of the frame, including the ground raycast, so the new
				// Jumping state is not overridden this frame.
				return;
			}
			// Sliding starts only while the stick pushes into the wall by more than 0.1.
			if (can_wallslide && !(playerMovement.return_real_axis().x <= 0.1f) && playerMovement.current_mode != playerStates.WallSlide)
			{
				Debug.Log("Slide");
				playerMovement.current_mode = playerStates.WallSlide;
				playerMovement.play_animation(animation_wallSlide);
			}
		}
		if (walljump_left > 0f)
		{
			if (return_real_jump() && ((playerMovement.current_mode == playerStates.Falling || playerMovement.current_mode == playerStates.Jumping) || playerMovement.current_mode == playerStates.WallSlide))
			{
				if (Stuff.volume_on)
				{
					audio.clip = jumpSound;
					audio.Play();
				}
				Vector3 position2 = transform.position;
				position2.x = transform.position.x + 0.1f;
				transform.position = position2;
				Vector3 velocity2 = rigidbody.velocity;
				velocity2.y = walljump_up_power;
				rigidbody.velocity = velocity2;
				playerMovement.current_speed = walljump_speed;
				PlayerMovement.movement_direction = 1;
				walljump_left = 0f;
				walljump_right = 0f;
				Vector3 eulerAngles2 = playerMovement.player_graphic_pointer.eulerAngles;
				eulerAngles2.y = 90 * PlayerMovement.movement_direction;
				playerMovement.player_graphic_pointer.eulerAngles = eulerAngles2;
				if (walljump_reset_multijump)
				{
					jumped = 1;
				}
				playerMovement.current_mode = playerStates.Jumping;
				playerMovement.play_animation(animation_walljump);
				return;
			}
			if (can_wallslide && !(playerMovement.return_real_axis().x >= -0.1f) && playerMovement.current_mode != playerStates.WallSlide)
			{
				playerMovement.current_mode = playerStates.WallSlide;
				playerMovement.play_animation(animation_wallSlide);
			}
		}
		if (playerMovement.current_mode == playerStates.WallSlide)
		{
			// While sliding, the wall window is held open at 1 second every frame, so a wall jump
			// is possible at any moment of the slide.
			Vector3 wall_direction = Vector3.zero;
			RaycastHit hit;
			Vector3 velocity3 = rigidbody.velocity;
			// Horizontal velocity is zeroed so the player hugs the wall instead of moving along
			// it.
			velocity3.x = 0;
			rigidbody.velocity = velocity3;
			if (PlayerMovement.movement_direction == 1)
			{
				wall_direction = Vector3.right;
				walljump_right = 1f;
			}
			if (PlayerMovement.movement_direction == -1)
			{
				wall_direction = -Vector3.right;
				walljump_left = 1f;
			}
			// Looks for the wall up to 1 unit beyond the collider's half width; the player keeps
			// sliding only if it lies within 0.1 of that half width. Example: half width 0.5 gives
			// a 1.5-unit ray and sliding up to 0.6.
			if (Physics.Raycast(transform.position, wall_direction, out hit, mycollider.bounds.extents.x + 1f, ignore_layer))
			{
				Debug.Log(Vector3.Distance(transform.position, hit.point) + "/" + (mycollider.bounds.extents.x + 0.1f));
				if (Vector3.Distance(transform.position, hit.point) > mycollider.bounds.extents.x + 0.1f)
				{
					Debug.Log("jo");
					playerMovement.current_mode = playerStates.Falling;
					playerMovement.play_animation(animation_fall);
					walljump_left = 0f;
					walljump_right = 0f;
				}
				else
				{
					Vector3 velocity4 = rigidbody.velocity;
					// Replaces gravity with a steady downward slide speed.
					velocity4.y = -wall_slide_speed;
					rigidbody.velocity = velocity4;
					playerMovement.current_speed = 0f;
				}
				Debug.DrawLine(transform.position, hit.point, Color.red);
			}
			else
			{
				playerMovement.current_mode = playerStates.Falling;
				playerMovement.play_animation(animation_fall);
				walljump_left = 0f;
				walljump_right = 0f;
			}
			// Releasing the stick below half deflection toward the wall ends the slide.
			if (!(playerMovement.return_real_axis().x >= 0.5f) && PlayerMovement.movement_direction == 1 || !(playerMovement.return_real_axis().x <= -0.5f) && PlayerMovement.movement_direction == -1)
			{
				playerMovement.current_mode = playerStates.Falling;
				playerMovement.play_animation(animation_fall);
				walljump_left = 0f;
				walljump_right = 0f;
			}
		}
		else
		{
			// Not sliding, so any wall window opened by a collision is dropped here; wall jumps
			// fire from the branches above before this runs.
			walljump_right = 0f;
			walljump_left = 0f;
			// Ground modes always allow a jump; in the air it is allowed while jumped is at most
			// multi_jumps. With multi_jumps 1: ground jump makes 1, an air jump makes 3, then 3 >
			// 1 blocks. Walking off a ledge goes straight from 0 to 2, so one air jump remains
			// only when multi_jumps is at least 2.
			if (return_real_jump() && ((playerMovement.current_mode != playerStates.Jumping && playerMovement.current_mode != playerStates.Falling) || jumped <= multi_jumps) && playerMovement.current_mode != playerStates.Gliding && !Stuff.paused)
			{
				if (Stuff.volume_on)
				{
					audio.clip = jumpSound;
					audio.Play();
				}
				min_falling_speed = 0f;
				if (jumped == 0 && playerMovement.current_mode != playerStates.Falling)
				{
					jumped++;
				}
				else
				{
					jumped += 2;
				}
				if (jumped == 1)
				{
					playerMovement.play_animation(animation_jump);
				}
				else
				{
					playerMovement.play_animation(animation_multijump);
				}
				Vector3 velocity5 = rigidbody.velocity;
				velocity5.y = jump_strength;
				rigidbody.velocity = velocity5;
				// Jumping out of the Stopping state cancels any remaining horizontal motion.
				if (playerMovement.current_mode == playerStates.Stopping)
				{
					Vector3 velocity6 = rigidbody.velocity;
					velocity6.x = 0;
					rigidbody.velocity = velocity6;
					playerMovement.current_speed = 0f;
				}
				playerMovement.current_mode = playerStates.Jumping;
			}
			if (playerMovement.current_mode == playerStates.Gliding)
			{
				gliding = true;
			}
			// The upward phase ends as soon as vertical speed turns negative.
			if (!(rigidbody.velocity.y >= 0f) && playerMovement.current_mode == playerStates.Jumping)
			{
				playerMovement.play_animation(animation_fall);
				playerMovement.current_mode = playerStates.Falling;
			}
			if (playerMovement.current_mode == playerStates.Jumping || (playerMovement.current_mode == playerStates.Falling && !Stuff.paused))
			{
				if (playerMovement.current_mode == playerStates.Falling)
				{
					// The vertical speed at the start of this step is reapplied as an upper
					// bound below, so nothing in this step can make the player rise while
					// falling.
					min_falling_speed = rigidbody.velocity.y;
				}
				rigidbody.AddForce(jump_force, ForceMode.Force);
				if (wall_left && PlayerMovement.movement_direction == -1)
				{
					playerMovement.current_speed = 0f;
				}
				if (wall_right && PlayerMovement.movement_direction == 1)
				{
					playerMovement.current_speed = 0f;
				}
				// Air steering: pushing against the current direction lowers speed, and once it
				// reaches 0 the direction flips, so later frames raise speed the other way.
				// Example: air_control 20 at 0.02 s per frame changes speed by 0.4, so braking
				// from 6 takes 15 frames.
				if (!(playerMovement.return_real_axis().x >= -0.2f) && block_left == 0f)
				{
					if (PlayerMovement.movement_direction == 1)
					{
						PlayerMovement.shoot_direction = -1;
						if (playerMovement.current_speed == 0f)
						{
							PlayerMovement.movement_direction = -1;
						}
						playerMovement.current_speed = playerMovement.current_speed - air_control * Time.deltaTime;
					}
					else
					{
						playerMovement.current_speed = playerMovement.current_speed + air_control * Time.deltaTime;
					}
				}
				if (!(playerMovement.return_real_axis().x <= 0.2f) && block_right == 0f)
				{
					if (PlayerMovement.movement_direction == -1)
					{
						PlayerMovement.shoot_direction = 1;
						if (playerMovement.current_speed == 0f)
						{
							PlayerMovement.movement_direction = 1;
						}
						playerMovement.current_speed = playerMovement.current_speed - air_control * Time.deltaTime;
					}
					else
					{
						playerMovement.current_speed = playerMovement.current_speed + air_control * Time.deltaTime;
					}
				}
				// Clamping keeps the magnitude between 0 and max_jump_speed; the sign lives only
				// in movement_direction.
				playerMovement.current_speed = Mathf.Clamp(playerMovement.current_speed, 0f, max_jump_speed);
				Vector3 velocity7 = rigidbody.velocity;
				velocity7.x = playerMovement.current_speed * PlayerMovement.movement_direction;
				rigidbody.velocity = velocity7;
				if (!gliding && playerMovement.current_mode == playerStates.Falling)
				{
					Vector3 velocity8 = rigidbody.velocity;
					velocity8.y = Mathf.Min(min_falling_speed, rigidbody.velocity.y);
					rigidbody.velocity = velocity8;
				}
				// The graphic faces the sign of the stick even when the speed has not yet flipped
				// direction.
				if (rotate_in_air && playerMovement.return_real_axis().x != 0f)
				{
					Vector3 eulerAngles3 = playerMovement.player_graphic_pointer.eulerAngles;
					eulerAngles3.y = 90f * Mathf.Sign(playerMovement.return_real_axis().x);
					playerMovement.player_graphic_pointer.eulerAngles = eulerAngles3;
				}
			}
		}
		// Cleared first so that a stale point from an earlier frame cannot be read as ground.
		raycast_down.point = Vector3.zero;
		if (Physics.Raycast(transform.position, Vector3.up * -1f, out raycast_down, 10f, ignore_layer))
		{
			Debug.DrawLine(transform.position, raycast_down.point, Color.yellow);
			if (Vector3.Distance(raycast_down.point, transform.position) > to_bottom || raycast_down.point == Vector3.zero)
			{
				// Leaving the ground in any ground mode switches to falling; airborne and sliding
				// modes are left alone.
				if (playerMovement.current_mode != playerStates.Jumping && playerMovement.current_mode != playerStates.Falling && playerMovement.current_mode != playerStates.Gliding && playerMovement.current_mode != playerStates.WallSlide)
				{
					playerMovement.play_animation(animation_fall);
					playerMovement.current_mode = playerStates.Falling;
				}
			}
			// Landing is detected only while falling or sliding, so a rising jump near the ground
			// is not cut short.
			if (!(Vector3.Distance(raycast_down.point, transform.position) >= to_bottom) && (playerMovement.current_mode == playerStates.Falling || playerMovement.current_mode == playerStates.WallSlide))
			{
				playerMovement.play_animation(playerMovement.animation_idle);
				playerMovement.current_mode = playerStates.Idle;
				jumped = 0;
				min_falling_speed = 0f;
				walljump_right = 0f;
				walljump_left = 0f;
			}
			// Becoming a child of a tagged platform makes the player move with it; the next check
			// detaches once it is above that height.
			if (!(Vector3.Distance(raycast_down.point, transform.position) >= to_bottom) && raycast_down.transform.tag == "platform")
			{
				transform.parent = raycast_down.transform;
			}
			if (!(Vector3.Distance(raycast_down.point, transform.position) <= to_bottom) && transform.parent != null)
			{
				transform.parent = null;
			}
		}
		else
		{
			// No ground within 10 units: detach from any platform and fall.
			if (transform.parent != null)
			{
				transform.parent = null;
			}
			if (playerMovement.current_mode != playerStates.Jumping && playerMovement.current_mode != playerStates.Falling && playerMovement.current_mode != playerStates.WallSlide)
			{
				playerMovement.play_animation(animation_fall);
				playerMovement.current_mode = playerStates.Falling;
			}
		}
		if (mobile_jump.IsFingerFrameUp())
		{
			GameObject.Find("jumpButton").guiTexture.texture = jumpbutton_off;
		}
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if (!playerMovement.player_can_move)
		{
			return;
		}
		// Landing on an enemy while falling damages it via SendMessage, bounces the player up at 7
		// and resets the jump count. The mode becomes Idle, so the wall check below skips this
		// contact.
		if (collisionInfo.gameObject.tag == "Enemy" && playerMovement.current_mode == playerStates.Falling)
		{
			if (Stuff.volume_on)
			{
				audio.clip = jumppunchSound;
				audio.Play();
			}
			collisionInfo.gameObject.SendMessage("apply_damage", jumpattack_damage);
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 7;
			rigidbody.velocity = velocity;
			playerMovement.play_animation(playerMovement.animation_idle);
			playerMovement.current_mode = playerStates.Idle;
			jumped = 0;
		}
		if (playerMovement.current_mode == playerStates.Jumping || playerMovement.current_mode == playerStates.Falling || playerMovement.current_mode == playerStates.WallSlide)
		{
			wall_left = false;
			wall_right = false;
			int num3 = 0;
			ContactPoint[] contacts = collisionInfo.contacts;
			int length = contacts.Length;
			while (num3 < length)
			{
				if (GetComponent(typeof(CapsuleCollider)))
				{
					// Contacts are read in local space: x below -0.2 is a left wall, above 0.2 a
					// right wall; floor and ceiling contacts between are ignored.
					if (!(transform.InverseTransformPoint(contacts[num3].point).x >= -0.2f))
					{
						// The graphic faces left at 270, since the -90 it was set to reads back as
						// 270. A wall-jump window opens only when hitting the wall it faces at
						// more than min_speed_for_walljump.
						if (!(playerMovement.current_speed <= min_speed_for_walljump) && playerMovement.player_graphic_pointer.eulerAngles.y == 270f)
						{
							walljump_left = time_for_walljump;
						}
						block_left = 0.2f;
						wall_left = true;
						Vector3 position = transform.position;
						// A 0.005 nudge away from the wall keeps the player from sticking in it.
						position.x = transform.position.x + 0.005f;
						transform.position = position;
						Vector3 velocity3 = rigidbody.velocity;
						// Restores the vertical speed PlayerMovement recorded before the impact,
						// so hitting a wall does not stop a jump or fall.
						velocity3.y = playerMovement.last_velocity.y;
						rigidbody.velocity = velocity3;
					}
					if (!(transform.InverseTransformPoint(contacts[num3].point).x <= 0.2f))
					{
						if (!(playerMovement.current_speed <= min_speed_for_walljump) && playerMovement.player_graphic_pointer.eulerAngles.y == 90f)
						{
							walljump_right = time_for_walljump;
						}
						block_right = 0.2f;
						wall_right = true;
						Vector3 position2 = transform.position;
						position2.x = transform.position.x - 0.005f;
						transform.position = position2;
						Vector3 velocity2 = rigidbody.velocity;
						velocity2.y = playerMovement.last_velocity.y;
						rigidbody.velocity = velocity2;
					}
				}
				num3++;
			}
		}
	}

	public virtual void OnCollisionStay(Collision collisionInfo)
	{
		if (!playerMovement.player_can_move)
		{
			return;
		}
		// Wall flags are rebuilt from scratch each physics step from the current contacts, with
		// the same nudge but without opening wall-jump windows.
		wall_left = false;
		wall_right = false;
		int num = 0;
		ContactPoint[] contacts = collisionInfo.contacts;
		int length = contacts.Length;
		while (num < length)
		{
			if (GetComponent(typeof(CapsuleCollider)))
			{
				if (!(transform.InverseTransformPoint(contacts[num].point).x >= -0.2f))
				{
					wall_left = true;
					Vector3 position = transform.position;
					position.x = transform.position.x + 0.005f;
					transform.position = position;
				}
				if (!(transform.InverseTransformPoint(contacts[num].point).x <= 0.2f))
				{
					wall_right = true;
					Vector3 position2 = transform.position;
					position2.x = transform.position.x - 0.005f;
					transform.position = position2;
				}
			}
			num++;
		}
	}

	public virtual void OnCollisionExit(Collision collisionInfo)
	{
		// Any contact ending clears both flags, even if another wall is still touched.
		wall_left = false;
		wall_right = false;
	}

	public virtual bool not_on_ground()
	{
		// Uses the hit saved by Update's downward raycast: true when that hit lies farther than
		// to_bottom or the surface is tagged climbgotrough.
		return Vector3.Distance(raycast_down.point, transform.position) > to_bottom || raycast_down.transform.tag == "climbgotrough";
	}
}
