/// <summary>
/// The player's modes, as PlayerJumping and PlayerMovement switch between them.
/// </summary>
public enum playerStates
{
    Idle,
    Jumping,
    Falling,
    Gliding,
    WallSlide,
    Climbing,
    Hit,
    Stopping
}
