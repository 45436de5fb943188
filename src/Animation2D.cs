using UnityEngine;
// The character-animation component of a 2D (sprite) player; PlayerJumping only checks that it is there.
[System.Serializable]
public class Animation2D : MonoBehaviour
{
}
